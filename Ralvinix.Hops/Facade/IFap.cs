/*
 * Get/set pairs for a FAP serial number string and an installation date held as a uint;
 * ILaserFacade inherits both.
 */
namespace Ralvinix.Hops.Facade {
	public interface IFap {
		#region FAP Serial Number

		string GetFapSerialNumber();
		void SetFapSerialNumber(string fapSerialNumber);

		#endregion

		#region FAP Installation Date
		uint GetFapInstallationDate();
		void SetFapInstallationDate(uint date);

		#endregion

	}
}
