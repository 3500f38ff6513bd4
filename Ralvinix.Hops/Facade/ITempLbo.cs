/*
 * Declares the calls for one temperature loop whose setpoint can be read and written in four
 * forms: an int Pot value, degrees C, ohms and volts. Each form has a Memory twin. The sensor
 * reads back in the same three units plus a raw int ADC value. Besides the servo, drive, enable,
 * fault, interlock, register and alarm members, it adds a calibration block. The interface
 * declares no conversion between the forms, so any link between them rests with the implementing
 * class.
 */
namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixTempDeviceLbo class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixTempDeviceLbo class.
    /// </summary>
    public interface ITempLbo
    {
        /// <summary>
        /// Pot and ADC values are int while the other forms are double, and the interface fixes no
        /// range for any of them.
        /// </summary>
        int GetLboTempSetpointPot();
        void SetLboTempSetpointPot(int pot);

        int GetLboTempSetpointPotMemory();
        void SetLboTempSetpointPotMemory(int pot);

        double GetLboTempSetpointDegC();
        void SetLboTempSetpointDegC(double degC);

        double GetLboTempSetpointDegCMemory();
        void SetLboTempSetpointDegCMemory(double degC);

        double GetLboTempSetpointOhm();
        void SetLboTempSetpointOhm(double ohm);

        double GetLboTempSetpointOhmMemory();
        void SetLboTempSetpointOhmMemory(double ohm);

        double GetLboTempSetpointVolt();
        void SetLboTempSetpointVolt(double volt);

        double GetLboTempSetpointVoltMemory();
        void SetLboTempSetpointVoltMemory(double volt);

        double GetLboTempSenseDegC();
        double GetLboTempSenseOhm();
        double GetLboTempSenseVolt();
        int GetLboTempSenseAdc();

        double GetLboTempServoProcessVariableDegC();
        double GetLboTempServoProportionalTerm();
        double GetLboTempServoIntegralTerm();
        double GetLboTempServoDerivativeTerm();
        double GetLboTempServoOutput();

        double GetLboTempDriveVolt();

        double GetLboTempDriveSetpointVolt();
        void SetLboTempDriveSetpointVolt(double volt);

        bool GetLboTempDriverEnable();
        void SetLboTempDriverEnable(bool state);

        bool GetLboTempServoEnable();
        void SetLboTempServoEnable(bool state);

        bool GetLboTempFault();

        bool GetLboTempBreakInterlock();
        void SetLboTempBreakInterlock(bool state);

        /// <summary>
        /// Control and status registers are uint words, and nothing here gives their bit layout.
        /// </summary>
        uint GetLboTempControlRegister();
        void SetLboTempControlRegister(uint value);

        uint GetLboTempControlRegisterMemory();
        void SetLboTempControlRegisterMemory(uint value);

        uint GetLboTempStatusRegister();
        void SetLboTempStatusRegister(uint value);

        double GetLboTempAlarmThreshold();
        void SetLboTempAlarmThreshold(double value);

        double GetLboTempAlarmThresholdMemory();
        void SetLboTempAlarmThresholdMemory(double value);

        /// <summary>
        /// Clear and SetToDefault take no arguments. The five Get/Set pairs below read or write the
        /// calibration terms, DT in degrees C and R1 to R4 in ohms, as their parameter names show.
        /// </summary>
        void ClearLboTempCalibration();
        void SetLboTempCalibrationToDefault();

        double GetLboTempCalibrationDT();
        void SetLboTempCalibrationDT(double degC);

        double GetLboTempCalibrationR1();
        void SetLboTempCalibrationR1(double ohm);

        double GetLboTempCalibrationR2();
        void SetLboTempCalibrationR2(double ohm);

        double GetLboTempCalibrationR3();
        void SetLboTempCalibrationR3(double ohm);

        double GetLboTempCalibrationR4();
        void SetLboTempCalibrationR4(double ohm);
    }
}
