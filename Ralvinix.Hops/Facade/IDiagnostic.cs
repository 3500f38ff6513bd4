/*
 * Read-only diagnostics inherited by ILaserFacade; the controller and head queries return text,
 * and the four numbered GPIO reads return ushort.
 */
namespace Ralvinix.Hops.Facade {
	public interface IDiagnostic {
		string GetControllerAdc();
		string GetControllerDac();
		string GetControllerPwm();
		string GetControllerGpio();
		string GetHeadAdc();
		string GetHeadDac();
		string GetHeadPwm();
		string GetHeadGpio();
		ushort GetLocoGpio0();
		ushort GetLocoGpio2();
		ushort GetLocoGpio4();
		ushort GetLocoGpio5();
	}
}
