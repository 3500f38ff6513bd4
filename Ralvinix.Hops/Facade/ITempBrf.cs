namespace Ralvinix.Hops.Facade {
	/// <summary>
	/// BRF/Etalon Temperature Setpoint Control
	/// </summary>
	public interface ITempBrf {
		#region Temp Setpoint Pot
		int GetBrfTempSetpointPot();
		void SetBrfTempSetpointPot(int pot);
		int GetBrfTempSetpointPotMemory();
		void SetBrfTempSetpointPotMemory(int pot);
		#endregion
		#region Temp Setpoint DegC
		double GetBrfTempSetpointDegC();
		void SetBrfTempSetpointDegC(double degC);
		double GetBrfTempSetpointDegCMemory();
		void SetBrfTempSetpointDegCMemory(double degC);
		#endregion
		#region Temp Setpoint Ohm
		double GetBrfTempSetpointOhm();
		void SetBrfTempSetpointOhm(double ohm);
		double GetBrfTempSetpointOhmMemory();
		void SetBrfTempSetpointOhmMemory(double ohm);
		#endregion
		#region Temp Setpoint Volt
		double GetBrfTempSetpointVolt();
		void SetBrfTempSetpointVolt(double volt);
		double GetBrfTempSetpointVoltMemory();
		void SetBrfTempSetpointVoltMemory(double volt);
		#endregion

		#region Temp Sense Thermistor DegC
		double GetBrfTempSenseDegC();
		#endregion
		#region Temp Sense Thermistor Ohm
		double GetBrfTempSenseOhm();
		#endregion
		#region Temp Sense Thermistor Volt
		double GetBrfTempSenseVolt();
		/// <summary>
		/// The only int-valued sense read; the other sense reads return double.
		/// </summary>
		int GetBrfTempSenseAdc();
		#endregion

		#region Servo PID
		double GetBrfTempServoProcessVariableDegC();
		double GetBrfTempServoProportionalTerm();
		double GetBrfTempServoIntegralTerm();
		double GetBrfTempServoDerivativeTerm();
		double GetBrfTempServoOutput();
		#endregion

		#region Drive Voltage Sense
		/// <summary>
		/// Drive voltage has a read-only sense reading and a separate setpoint that can be written.
		/// </summary>
		double GetBrfTempDriveVolt();
		double GetBrfTempDriveSetpointVolt();
		void SetBrfTempDriveSetpointVolt(double volt);
		#endregion

		#region Driver Enable
		/// <summary>
		/// Driver and servo each have their own enable flag, so one can be switched without
		/// touching the other.
		/// </summary>
		bool GetBrfTempDriverEnable();
		void SetBrfTempDriverEnable(bool state);

		bool GetBrfTempServoEnable();
		void SetBrfTempServoEnable(bool state);
		#endregion

		#region Fault
		/// <summary>
		/// The fault flag is read-only, while the break-interlock flag below it can also be
		/// written.
		/// </summary>
		bool GetBrfTempFault();
		bool GetBrfTempBreakInterlock();
		void SetBrfTempBreakInterlock(bool state);
		#endregion

		#region Control Register
		uint GetBrfTempControlRegister();
		void SetBrfTempControlRegister(uint value);
		uint GetBrfTempControlRegisterMemory();
		void SetBrfTempControlRegisterMemory(uint value);
		#endregion
		#region Status Register
		uint GetBrfTempStatusRegister();
		void SetBrfTempStatusRegister(uint value);
		#endregion

		#region Alarm Threshold
		double GetBrfTempAlarmThreshold();
		void SetBrfTempAlarmThreshold(double value);
		double GetBrfTempAlarmThresholdMemory();
		void SetBrfTempAlarmThresholdMemory(double value);
		#endregion

		#region Calibration
		/// <summary>
		/// Two parameterless calls act on the whole calibration set, and the five values after them
		/// can also be read and written one at a time.
		/// </summary>
		void ClearBrfTempCalibration();
		void SetBrfTempCalibrationToDefault();
		double GetBrfTempCalibrationDT();
		void SetBrfTempCalibrationDT(double degC);
		double GetBrfTempCalibrationR1();
		void SetBrfTempCalibrationR1(double ohm);
		double GetBrfTempCalibrationR2();
		void SetBrfTempCalibrationR2(double ohm);
		double GetBrfTempCalibrationR3();
		void SetBrfTempCalibrationR3(double ohm);
		double GetBrfTempCalibrationR4();
		void SetBrfTempCalibrationR4(double ohm);
		#endregion
	}
}
