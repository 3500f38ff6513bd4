/*
 * Configures the shared main-temperature base for the loco board: pot, ADC and enable-bit
 * addresses and channels, and a 48 V drive full scale. It then calls CreateMainTemp once all
 * settings are assigned.
 */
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
            PotSlaveAddress = I2cAddress.Pot.LocoMainTempCmd;
            PotCmdChannel = PotChannel.LocoMainTempCmd;
            AdcSlaveAddress = I2cAddress.Adc.PowerSupply;
            AdcSenseChannel = AdcChannel.MainTempAct;
            AdcDriveChannel = AdcChannel.MainTecDrive;
            FullScaleDriveVolt = 48.0;
            EnableSlaveAddress = I2cAddress.Gpio.Loco0;
            EnableBitNumber = 14;

            CreateMainTemp(handle);
        }
    }
}
