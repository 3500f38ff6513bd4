/*
 * Identification strings and resets for the controller and the head, inherited by ILaserFacade.
 */
namespace Ralvinix.Hops.Facade {
	public interface IIeee {
		string GetControllerIdn();
		string GetHeadIdn();
		void ResetController();
		void ResetHead();
	}
}
