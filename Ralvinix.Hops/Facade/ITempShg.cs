/*
 * Declares the calls for one temperature loop whose setpoint is reachable as an int Pot value, in
 * degrees C, in ohms and in volts. Each has a separately named Memory twin. Its sensor reports
 * degrees C, ohms, volts and a raw int ADC reading. Along with the servo, drive, enable, fault,
 * interlock, register and alarm members, it carries a calibration block of five terms and two
 * reset calls. No conversion between the setpoint forms is declared, so how they relate is left to
 * the implementing class.
 */
namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixTempDeviceShg class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixTempDeviceShg class.
    /// </summary>
    public interface ITempShg
    {
        /// <summary>
        /// The Pot setpoint is an int, and nothing in the contract limits its range.
        /// </summary>
        int GetShgTempSetpointPot();
        void SetShgTempSetpointPot(int pot);

        int GetShgTempSetpointPotMemory();
        void SetShgTempSetpointPotMemory(int pot);

        double GetShgTempSetpointDegC();
        void SetShgTempSetpointDegC(double degC);

        double GetShgTempSetpointDegCMemory();
        void SetShgTempSetpointDegCMemory(double degC);

        double GetShgTempSetpointOhm();
        void SetShgTempSetpointOhm(double ohm);

        double GetShgTempSetpointOhmMemory();
        void SetShgTempSetpointOhmMemory(double ohm);

        double GetShgTempSetpointVolt();
        void SetShgTempSetpointVolt(double volt);

        double GetShgTempSetpointVoltMemory();
        void SetShgTempSetpointVoltMemory(double volt);

        /// <summary>
        /// Four get-only sense readings: three doubles in physical units and one int raw ADC value.
        /// </summary>
        double GetShgTempSenseDegC();
        double GetShgTempSenseOhm();
        double GetShgTempSenseVolt();
        int GetShgTempSenseAdc();

        double GetShgTempServoProcessVariableDegC();
        double GetShgTempServoProportionalTerm();
        double GetShgTempServoIntegralTerm();
        double GetShgTempServoDerivativeTerm();
        double GetShgTempServoOutput();

        double GetShgTempDriveVolt();

        double GetShgTempDriveSetpointVolt();
        void SetShgTempDriveSetpointVolt(double volt);

        bool GetShgTempDriverEnable();
        void SetShgTempDriverEnable(bool state);

        bool GetShgTempServoEnable();
        void SetShgTempServoEnable(bool state);

        bool GetShgTempFault();

        bool GetShgTempBreakInterlock();
        void SetShgTempBreakInterlock(bool state);

        uint GetShgTempControlRegister();
        void SetShgTempControlRegister(uint value);

        uint GetShgTempControlRegisterMemory();
        void SetShgTempControlRegisterMemory(uint value);

        uint GetShgTempStatusRegister();
        void SetShgTempStatusRegister(uint value);

        double GetShgTempAlarmThreshold();
        void SetShgTempAlarmThreshold(double value);

        double GetShgTempAlarmThresholdMemory();
        void SetShgTempAlarmThresholdMemory(double value);

        /// <summary>
        /// Clear and SetToDefault both take no arguments. Afterwards the calibration terms can be
        /// read or written one at a time through the pairs below: DT in degrees C and R1 to R4 in
        /// ohms, going by the parameter names.
        /// </summary>
        void ClearShgTempCalibration();
        void SetShgTempCalibrationToDefault();

        double GetShgTempCalibrationDT();
        void SetShgTempCalibrationDT(double degC);

        double GetShgTempCalibrationR1();
        void SetShgTempCalibrationR1(double ohm);

        double GetShgTempCalibrationR2();
        void SetShgTempCalibrationR2(double ohm);

        double GetShgTempCalibrationR3();
        void SetShgTempCalibrationR3(double ohm);

        double GetShgTempCalibrationR4();
        void SetShgTempCalibrationR4(double ohm);
    }
}
