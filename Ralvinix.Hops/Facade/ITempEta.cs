/*
 * Declares the same members as ITempBrf, in the same order and with the same types, with Eta in
 * place of Brf. ILaserFacade inherits both interfaces, so an implementation supplies each set
 * separately.
 */
namespace Ralvinix.Hops.Facade {
	/// <summary>
	/// BRF/Etalon Temperature Setpoint Control
	/// </summary>
	public interface ITempEta {
		#region Temp Setpoint Pot
		/// <summary>
		/// The setpoint as an int pot code. The degC, ohm and volt forms below are doubles, and
		/// each has a Memory pair of the same type.
		/// </summary>
		int GetEtaTempSetpointPot();
		void SetEtaTempSetpointPot(int pot);
		int GetEtaTempSetpointPotMemory();
		void SetEtaTempSetpointPotMemory(int pot);
		#endregion
		#region Temp Setpoint DegC
		double GetEtaTempSetpointDegC();
		void SetEtaTempSetpointDegC(double degC);
		double GetEtaTempSetpointDegCMemory();
		void SetEtaTempSetpointDegCMemory(double degC);
		#endregion
		#region Temp Setpoint Ohm
		double GetEtaTempSetpointOhm();
		void SetEtaTempSetpointOhm(double ohm);
		double GetEtaTempSetpointOhmMemory();
		void SetEtaTempSetpointOhmMemory(double ohm);
		#endregion
		#region Temp Setpoint Volt
		double GetEtaTempSetpointVolt();
		void SetEtaTempSetpointVolt(double volt);
		double GetEtaTempSetpointVoltMemory();
		void SetEtaTempSetpointVoltMemory(double volt);
		#endregion

		#region Temp Sense Thermistor DegC
		double GetEtaTempSenseDegC();
		#endregion
		#region Temp Sense Thermistor Ohm
		double GetEtaTempSenseOhm();
		#endregion
		#region Temp Sense Thermistor Volt
		double GetEtaTempSenseVolt();
		/// <summary>
		/// The raw sense read is int, while the three converted sense reads above it are double.
		/// </summary>
		int GetEtaTempSenseAdc();
		#endregion

		#region Servo PID
		/// <summary>
		/// All five servo reads are read-only doubles with no setters.
		/// </summary>
		double GetEtaTempServoProcessVariableDegC();
		double GetEtaTempServoProportionalTerm();
		double GetEtaTempServoIntegralTerm();
		double GetEtaTempServoDerivativeTerm();
		double GetEtaTempServoOutput();
		#endregion

		#region Drive Voltage Sense
		/// <summary>
		/// Drive voltage has a read-only value and a separate setpoint pair.
		/// </summary>
		double GetEtaTempDriveVolt();
		double GetEtaTempDriveSetpointVolt();
		void SetEtaTempDriveSetpointVolt(double volt);
		#endregion

		#region Driver Enable
		bool GetEtaTempDriverEnable();
		void SetEtaTempDriverEnable(bool state);

		bool GetEtaTempServoEnable();
		void SetEtaTempServoEnable(bool state);
		#endregion

		#region Fault
		bool GetEtaTempFault();
		/// <summary>
		/// Read-only fault flag, settable break-interlock flag.
		/// </summary>
		bool GetEtaTempBreakInterlock();
		void SetEtaTempBreakInterlock(bool state);
		#endregion

		#region Control Register
		uint GetEtaTempControlRegister();
		void SetEtaTempControlRegister(uint value);
		uint GetEtaTempControlRegisterMemory();
		void SetEtaTempControlRegisterMemory(uint value);
		#endregion
		#region Status Register
		/// <summary>
		/// The status register can be written, but unlike the control register it has no Memory
		/// pair.
		/// </summary>
		uint GetEtaTempStatusRegister();
		void SetEtaTempStatusRegister(uint value);
		#endregion

		#region Alarm Threshold
		double GetEtaTempAlarmThreshold();
		void SetEtaTempAlarmThreshold(double value);
		double GetEtaTempAlarmThresholdMemory();
		void SetEtaTempAlarmThresholdMemory(double value);
		#endregion

		#region Calibration
		/// <summary>
		/// Clear and reset-to-default act on the whole calibration, and DT and R1 to R4 can be set
		/// individually.
		/// </summary>
		void ClearEtaTempCalibration();
		void SetEtaTempCalibrationToDefault();
		double GetEtaTempCalibrationDT();
		void SetEtaTempCalibrationDT(double degC);
		double GetEtaTempCalibrationR1();
		void SetEtaTempCalibrationR1(double ohm);
		double GetEtaTempCalibrationR2();
		void SetEtaTempCalibrationR2(double ohm);
		double GetEtaTempCalibrationR3();
		void SetEtaTempCalibrationR3(double ohm);
		double GetEtaTempCalibrationR4();
		void SetEtaTempCalibrationR4(double ohm);
		#endregion
	}
}
