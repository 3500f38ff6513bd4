/*
 * Declares the calls for one temperature loop with a single setpoint but two sensors, numbered 1
 * and 2, each with its own alarm threshold. Values that can be set come as Get/Set pairs, many
 * with a Memory twin. Readouts such as sense, servo terms, drive voltage and fault are get-only.
 * Arguments are plain double, bool and uint values, so the contract itself sets no range or unit
 * check.
 */
namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixTemperatureGeneratorFap class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixTemperatureGeneratorFap class.
    /// </summary>
    public interface ITempFap
    {
        double GetFapTempSetpointDegC();
        void SetFapTempSetpointDegC(double degC);

        double GetFapTempSetpointDegCMemory();
        void SetFapTempSetpointDegCMemory(double degC);

        double GetFap1TempSenseDegC();
        double GetFap2TempSenseDegC();

        /// <summary>
        /// Get-only: callers can watch the servo's process variable, its three terms and its
        /// output, but cannot write them.
        /// </summary>
        double GetFapTempServoProcessVariableDegC();
        double GetFapTempServoProportionalTerm();
        double GetFapTempServoIntegralTerm();
        double GetFapTempServoDerivativeTerm();
        double GetFapTempServoOutput();

        double GetFapTempDriveVolt();

        double GetFapTempDriveSetpointVolt();
        void SetFapTempDriveSetpointVolt(double volt);

        bool GetFapTempDriverEnable();
        void SetFapTempDriverEnable(bool state);

        bool GetFapTempServoEnable();
        void SetFapTempServoEnable(bool state);

        /// <summary>
        /// Fault has no setter, unlike the break interlock declared below it.
        /// </summary>
        bool GetFapTempFault();

        bool GetFapTempBreakInterlock();
        void SetFapTempBreakInterlock(bool state);

        uint GetFapTempControlRegister();
        void SetFapTempControlRegister(uint value);

        uint GetFapTempControlRegisterMemory();
        void SetFapTempControlRegisterMemory(uint value);

        uint GetFapTempStatusRegister();
        void SetFapTempStatusRegister(uint value);

        /// <summary>
        /// The sensor 1 and sensor 2 thresholds are separate members, and each has its own Memory
        /// twin.
        /// </summary>
        double GetFap1TempAlarmThreshold();
        void SetFap1TempAlarmThreshold(double value);

        double GetFap1TempAlarmThresholdMemory();
        void SetFap1TempAlarmThresholdMemory(double value);

        double GetFap2TempAlarmThreshold();
        void SetFap2TempAlarmThreshold(double value);

        double GetFap2TempAlarmThresholdMemory();
        void SetFap2TempAlarmThresholdMemory(double value);
    }
}
