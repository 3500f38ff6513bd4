/*
 * Head identity, ratings and configuration, inherited by ILaserFacade. Strings and uint dates come
 * in get/set pairs, and rated power and wavelength are doubles.
 */
namespace Ralvinix.Hops.Facade {
	public interface IHead {
		string GetHeadFirmwareVersion();
		void RebootHeadFirmware();
		string GetHeadPartNumber();
		void SetHeadPartNumber(string headPartNumber);
		// Serial Number
		string GetHeadSerialNumber();
		void SetHeadSerialNumber(string headSerialNumber);
		// Type
		string GetHeadType();
		void SetHeadType(string headType);
		// Manufacture Date
		uint GetHeadManufactureDate();
		void SetHeadManufactureDate(uint date);
		// Calibration Date
		uint GetHeadCalibrationDate();
		void SetHeadCalibrationDate(uint date);
		//Rated Power
		double GetHeadPowerRated();
		void SetHeadPowerRated(double power);
		//Wavelength
		double GetHeadWavelength();
		void SetHeadWavelength(double wavelength);

		// Board Revision
		string GetHeadBoardRevision();
		void SetHeadBoardRevision(string headBoardRevision);
		//Board Part Number
		string GetHeadBoardPartNumber();
		void SetHeadBoardPartNumber(string headBoardPartNumber);
		// Board Serial Number
		string GetHeadBoardSerialNumber();
		void SetHeadBoardSerialNumber(string headBoardSerialNumber);

		/// <summary>
		/// Four configuration bytes and one uint word are exposed separately; four bytes and a uint
		/// each hold 32 bits. TinyTinaHeadEeprom builds elements only for Config0 and Config1.
		/// </summary>
		byte GetConfigurationByte0();
		void SetConfigurationByte0(byte value);
		byte GetConfigurationByte1();
		void SetConfigurationByte1(byte value);
		byte GetConfigurationByte2();
		void SetConfigurationByte2(byte value);
		byte GetConfigurationByte3();
		void SetConfigurationByte3(byte value);
		uint GetConfigurationWord();
		void SetConfigurationWord(uint value);
		/// <summary>
		/// These four setters have no matching getters here. Their names match the
		/// ConfigCurrentLim, ConfigMainTempCmd, ConfigPowerCmd and ConfigPowerLim offsets in
		/// EepromLocation.
		/// </summary>
		void SetConfigurationCurrentLimit(double current);
		void SetConfigurationMainTempSetpoint(double temp);
		void SetConfigurationPowerSetpoint(double power);
		void SetConfigurationPowerLimit(double power);

	}
}
