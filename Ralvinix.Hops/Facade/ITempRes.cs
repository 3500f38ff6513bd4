namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixTempDeviceRes class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixTempDeviceRes class.
    /// </summary>
    public interface ITempRes
    {
        /// <summary>
        /// Only a degrees Celsius setpoint and a single sense channel are exposed. There are no
        /// pot, ohm, volt or ADC forms.
        /// </summary>
        double GetResTempSetpointDegC();
        void SetResTempSetpointDegC(double degC);

        double GetResTempSetpointDegCMemory();
        void SetResTempSetpointDegCMemory(double degC);

        double GetResTempSenseDegC();

        double GetResTempServoProcessVariableDegC();
        double GetResTempServoProportionalTerm();
        double GetResTempServoIntegralTerm();
        double GetResTempServoDerivativeTerm();
        double GetResTempServoOutput();

        double GetResTempDriveVolt();

        double GetResTempDriveSetpointVolt();
        void SetResTempDriveSetpointVolt(double volt);

        bool GetResTempDriverEnable();
        void SetResTempDriverEnable(bool state);

        bool GetResTempServoEnable();
        void SetResTempServoEnable(bool state);

        /// <summary>
        /// The fault flag has no setter, so it can only be observed through this facade.
        /// </summary>
        bool GetResTempFault();

        bool GetResTempBreakInterlock();
        void SetResTempBreakInterlock(bool state);

        uint GetResTempControlRegister();
        void SetResTempControlRegister(uint value);

        uint GetResTempControlRegisterMemory();
        void SetResTempControlRegisterMemory(uint value);

        uint GetResTempStatusRegister();
        void SetResTempStatusRegister(uint value);

        /// <summary>
        /// One alarm threshold, with its Memory counterpart, covers the single sense channel.
        /// </summary>
        double GetResTempAlarmThreshold();
        void SetResTempAlarmThreshold(double value);

        double GetResTempAlarmThresholdMemory();
        void SetResTempAlarmThresholdMemory(double value);
    }
}
