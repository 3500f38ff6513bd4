/*
 * Declares the calls for one temperature loop whose setpoint can be given as an int Pot value, in
 * degrees C, in ohms or in volts. Each form has a Memory counterpart with its own getter and
 * setter. The sensor side returns degrees C, ohms, volts and a raw int ADC count. It also carries
 * the servo, drive, enable, fault, interlock, register and alarm members, plus calibration calls
 * for DT and R1 to R4. The interface states no relation between the forms, so any conversion
 * belongs to the implementing class.
 */
namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixTempDeviceThg class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixTempDeviceThg class.
    /// </summary>
    public interface ITempThg
    {
        /// <summary>
        /// Pot and ADC members use int while every other numeric member is double or uint, and no
        /// bounds are declared.
        /// </summary>
        int GetThgTempSetpointPot();
        void SetThgTempSetpointPot(int pot);

        int GetThgTempSetpointPotMemory();
        void SetThgTempSetpointPotMemory(int pot);

        double GetThgTempSetpointDegC();
        void SetThgTempSetpointDegC(double degC);

        double GetThgTempSetpointDegCMemory();
        void SetThgTempSetpointDegCMemory(double degC);

        double GetThgTempSetpointOhm();
        void SetThgTempSetpointOhm(double ohm);

        double GetThgTempSetpointOhmMemory();
        void SetThgTempSetpointOhmMemory(double ohm);

        double GetThgTempSetpointVolt();
        void SetThgTempSetpointVolt(double volt);

        double GetThgTempSetpointVoltMemory();
        void SetThgTempSetpointVoltMemory(double volt);

        double GetThgTempSenseDegC();
        double GetThgTempSenseOhm();
        double GetThgTempSenseVolt();
        int GetThgTempSenseAdc();

        double GetThgTempServoProcessVariableDegC();
        double GetThgTempServoProportionalTerm();
        double GetThgTempServoIntegralTerm();
        double GetThgTempServoDerivativeTerm();
        double GetThgTempServoOutput();

        double GetThgTempDriveVolt();

        double GetThgTempDriveSetpointVolt();
        void SetThgTempDriveSetpointVolt(double volt);

        bool GetThgTempDriverEnable();
        void SetThgTempDriverEnable(bool state);

        bool GetThgTempServoEnable();
        void SetThgTempServoEnable(bool state);

        bool GetThgTempFault();

        bool GetThgTempBreakInterlock();
        void SetThgTempBreakInterlock(bool state);

        /// <summary>
        /// The control register and its Memory twin are uint words, and the status register is
        /// writable too.
        /// </summary>
        uint GetThgTempControlRegister();
        void SetThgTempControlRegister(uint value);

        uint GetThgTempControlRegisterMemory();
        void SetThgTempControlRegisterMemory(uint value);

        uint GetThgTempStatusRegister();
        void SetThgTempStatusRegister(uint value);

        double GetThgTempAlarmThreshold();
        void SetThgTempAlarmThreshold(double value);

        double GetThgTempAlarmThresholdMemory();
        void SetThgTempAlarmThresholdMemory(double value);

        /// <summary>
        /// Two argument-free calls clear the calibration or set it to its defaults. Each
        /// calibration term then has its own Get/Set pair, taking degrees C for DT and ohms for R1
        /// to R4.
        /// </summary>
        void ClearThgTempCalibration();
        void SetThgTempCalibrationToDefault();

        double GetThgTempCalibrationDT();
        void SetThgTempCalibrationDT(double degC);

        double GetThgTempCalibrationR1();
        void SetThgTempCalibrationR1(double ohm);

        double GetThgTempCalibrationR2();
        void SetThgTempCalibrationR2(double ohm);

        double GetThgTempCalibrationR3();
        void SetThgTempCalibrationR3(double ohm);

        double GetThgTempCalibrationR4();
        void SetThgTempCalibrationR4(double ohm);
    }
}
