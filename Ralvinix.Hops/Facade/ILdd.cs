/*
 * Laser diode driver settings and readings inherited by ILaserFacade. Most settable quantities
 * come as two get/set pairs of the same type, one plain and one with a Memory suffix, so a caller
 * chooses which of the two it reads or writes. Sense values for current, power and LDD voltage are
 * read-only. Mode can be queried four ways and set three ways, and the control register, status
 * register and Polc limits complete the set.
 */
namespace Ralvinix.Hops.Facade {
	public interface ILdd {
		#region Current Setpoint
		double GetCurrentSetpoint();
		void SetCurrentSetpoint(double current);
		double GetCurrentSetpointMemory();
		void SetCurrentSetpointMemory(double current);
		#endregion
		#region Current Limit
		double GetCurrentLimit();
		void SetCurrentLimit(double current);
		double GetCurrentLimitMemory();
		void SetCurrentLimitMemory(double current);
		#endregion
		#region Current Sense
		double GetCurrentSense();
		#endregion

		#region Power Setpoint
		double GetPowerSetpoint();
		void SetPowerSetpoint(double power);
		double GetPowerSetpointMemory();
		void SetPowerSetpointMemory(double power);
		#endregion
		#region Power Limit
		double GetPowerLimit();
		void SetPowerLimit(double power);
		double GetPowerLimitMemory();
		void SetPowerLimitMemory(double power);
		#endregion
		#region Head Power Limit
		double GetHeadPowerLimit();
		void SetHeadPowerLimit(double power);
		double GetHeadPowerLimitMemory();
		void SetHeadPowerLimitMemory(double power);
		#endregion

		#region Rated Power
		double GetPowerRatedMemory();
		void SetPowerRatedMemory(double power);
		#endregion

		#region Power Sense
		/// <summary>
		/// Power sense is offered three ways, all as double: a plain value, an Adc-named value and
		/// a head-side value.
		/// </summary>
		double GetPowerSense();
		double GetPowerSenseAdc();
		double GetHeadPowerSense();
		#endregion

		#region LDD Voltage
		double GetLddVoltageCommandSense();
		double GetLddVoltageOutputSense();
		#endregion
		#region Power Full Scale
		double GetPowerFullScale();
		void SetPowerFullScale(double power);
		double GetPowerFullScaleMemory();
		void SetPowerFullScaleMemory(double power);
		#endregion
		#region Photodiode Gain
		ushort GetPhotodiodeGain();
		void SetPhotodiodeGain(ushort gain);
		ushort GetPhotodiodeGainMemory();
		void SetPhotodiodeGainMemory(ushort gain);

		/// <summary>
		/// Read-only, and unlike the gain itself it has no Memory pair.
		/// </summary>
		ushort GetPhotodiodeGainMaximum();
		#endregion

		#region Mode / PowerMode
		// Current and Power Mode Setting/Query
		bool GetCurrentMode();
		bool IsCurrentMode();
		bool IsPowerMode();
		bool GetCurrentModeSense();
		void SetCurrentMode(bool state);
		void SetCurrentMode();
		void SetPowerMode();
		#endregion

		#region LDD Control Register
		uint GetLddControlRegister();
		void SetLddControlRegister(uint value);
		uint GetLddControlRegisterMemory();
		void SetLddControlRegisterMemory(uint value);
		#endregion
		#region LDD Status Register
		/// <summary>
		/// Unlike the control register, the status register has no Memory pair, but it does have a
		/// setter.
		/// </summary>
		uint GetLddStatusRegister();
		void SetLddStatusRegister(uint value);
		#endregion

		#region Polc
		double GetPolcTrimResistance();
		void SetPolcTrimResistance(double resistance);
		double GetPolcOverCurrentWarningLimit();
		void SetPolcOverCurrentWarningLimit(double current);
		double GetPolcOverCurrentFaultLimit();
		void SetPolcOverCurrentFaultLimit(double current);
		/// <summary>
		/// The fault response is a single byte, unlike the double-valued limits around it.
		/// </summary>
		byte GetPolcOverCurrentFaultResponse();
		void SetPolcOverCurrentFaultResponse(byte response);
		#endregion
	}
}
