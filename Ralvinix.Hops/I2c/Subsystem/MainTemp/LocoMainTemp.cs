namespace Ralvinix.Hops.I2c.Subsystem.MainTemp
{
    /// <summary>
    /// MainTemp SubSystem for loco
    /// </summary>
    public class LocoMainTemp : AbstractMainTemp
    {
        public LocoMainTemp(uint handle)
            : base(handle)
        {
            PotSlaveAddress = 0x58;
            PotCmdChannel = 0;
            AdcSlaveAddress = 0x90;
            AdcSenseChannel = 2;
            AdcDriveChannel = 3;
            FullScaleDriveVolt = 48.0;
            EnableSlaveAddress = 0x40;
            EnableBitNumber = 14;

            CreateMainTemp(handle);
        }
    }
}
