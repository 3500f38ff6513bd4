namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This interface describes what the LanbenixTempDeviceOps class must implement.
    /// This facade layer has a one-to-one correspondence between the public member functions of 
    /// this interface and the public member functions of the LanbenixTempDeviceOps class.
    /// </summary>
    public interface ITempOps
    {
        /// <summary>
        /// Only a degrees Celsius setpoint and a single sense channel are exposed. There are no
        /// pot, ohm, volt or ADC forms.
        /// </summary>
        double GetOpsTempSetpointDegC();
        void SetOpsTempSetpointDegC(double degC);

        double GetOpsTempSetpointDegCMemory();
        void SetOpsTempSetpointDegCMemory(double degC);

        double GetOpsTempSenseDegC();

        double GetOpsTempServoProcessVariableDegC();
        double GetOpsTempServoProportionalTerm();
        double GetOpsTempServoIntegralTerm();
        double GetOpsTempServoDerivativeTerm();
        double GetOpsTempServoOutput();

        double GetOpsTempDriveVolt();

        double GetOpsTempDriveSetpointVolt();
        void SetOpsTempDriveSetpointVolt(double volt);

        bool GetOpsTempDriverEnable();
        void SetOpsTempDriverEnable(bool state);

        bool GetOpsTempServoEnable();
        void SetOpsTempServoEnable(bool state);

        /// <summary>
        /// The fault flag has no setter, so it can only be observed through this facade.
        /// </summary>
        bool GetOpsTempFault();

        bool GetOpsTempBreakInterlock();
        void SetOpsTempBreakInterlock(bool state);

        uint GetOpsTempControlRegister();
        void SetOpsTempControlRegister(uint value);

        uint GetOpsTempControlRegisterMemory();
        void SetOpsTempControlRegisterMemory(uint value);

        uint GetOpsTempStatusRegister();
        void SetOpsTempStatusRegister(uint value);

        /// <summary>
        /// One alarm threshold, with its Memory counterpart, covers the single sense channel.
        /// </summary>
        double GetOpsTempAlarmThreshold();
        void SetOpsTempAlarmThreshold(double value);

        double GetOpsTempAlarmThresholdMemory();
        void SetOpsTempAlarmThresholdMemory(double value);
    }
}
