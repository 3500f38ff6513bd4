/*
 * Declares the controller-side part of the laser facade: firmware version and reboot, plus get/set
 * pairs for identity strings and for two dates held as uint. ILaserFacade inherits it, so every
 * facade implementation has to supply each member.
 */
namespace Ralvinix.Hops.Facade {
	public interface IController {
		string GetControllerFirmwareVersion();
		void RebootControllerFirmware();
		string GetControllerSerialNumber();
		void SetControllerSerialNumber(string controllerSerialNumber);
		string GetControllerPartNumber();
		void SetControllerPartNumber(string controllerPartNumber);
		uint GetControllerManufactureDate();
		void SetControllerManufactureDate(uint date);
		uint GetControllerCalibrationDate();
		void SetControllerCalibrationDate(uint date);
		string GetControllerBoardPartNumber();
		void SetControllerBoardPartNumber(string controllerBoardPartNumber);
		string GetControllerBoardSerialNumber();
		void SetControllerBoardSerialNumber(string controllerBoardSerialNumber);
		string GetControllerHeadType();
	}
}
