/*
 * Declares the calls for one temperature loop whose setpoint is exposed in four forms: an int Pot
 * value, degrees C, ohms and volts. Each form has a Memory twin. The sensor reads back in degrees
 * C, ohms, volts and a raw int ADC value. Servo terms, drive voltage and fault are get-only, while
 * the enables, interlock, registers and alarm threshold are Get/Set pairs. No calibration members
 * are declared here.
 */
namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixTempDeviceMain class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixTempDeviceMain class.
    /// </summary>
    public interface ITempMain
    {
        int GetMainTempSetpointPot();
        void SetMainTempSetpointPot(int pot);

        int GetMainTempSetpointPotMemory();
        void SetMainTempSetpointPotMemory(int pot);

        double GetMainTempSetpointDegC();
        void SetMainTempSetpointDegC(double degC);

        double GetMainTempSetpointDegCMemory();
        void SetMainTempSetpointDegCMemory(double degC);

        double GetMainTempSetpointOhm();
        void SetMainTempSetpointOhm(double ohm);

        double GetMainTempSetpointOhmMemory();
        void SetMainTempSetpointOhmMemory(double ohm);

        double GetMainTempSetpointVolt();
        void SetMainTempSetpointVolt(double volt);

        double GetMainTempSetpointVoltMemory();
        void SetMainTempSetpointVoltMemory(double volt);

        /// <summary>
        /// Sense readings have no setters, and the int ADC value sits beside three double readings.
        /// </summary>
        double GetMainTempSenseDegC();
        double GetMainTempSenseOhm();
        double GetMainTempSenseVolt();
        int GetMainTempSenseAdc();

        double GetMainTempServoProcessVariableDegC();
        double GetMainTempServoProportionalTerm();
        double GetMainTempServoIntegralTerm();
        double GetMainTempServoDerivativeTerm();
        double GetMainTempServoOutput();

        double GetMainTempDriveVolt();

        double GetMainTempDriveSetpointVolt();
        void SetMainTempDriveSetpointVolt(double volt);

        bool GetMainTempDriverEnable();
        void SetMainTempDriverEnable(bool state);

        bool GetMainTempServoEnable();
        void SetMainTempServoEnable(bool state);

        bool GetMainTempFault();

        bool GetMainTempBreakInterlock();
        void SetMainTempBreakInterlock(bool state);

        /// <summary>
        /// Control and status registers are uint words, and the interface gives no bit layout for
        /// either.
        /// </summary>
        uint GetMainTempControlRegister();
        void SetMainTempControlRegister(uint value);

        uint GetMainTempControlRegisterMemory();
        void SetMainTempControlRegisterMemory(uint value);

        /// <summary>
        /// Unlike the fault flag, the status register is declared with a setter as well as a
        /// getter.
        /// </summary>
        uint GetMainTempStatusRegister();
        void SetMainTempStatusRegister(uint value);

        double GetMainTempAlarmThreshold();
        void SetMainTempAlarmThreshold(double value);

        double GetMainTempAlarmThresholdMemory();
        void SetMainTempAlarmThresholdMemory(double value);
    }
}
