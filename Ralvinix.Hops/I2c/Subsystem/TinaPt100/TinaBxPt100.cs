/*
 * Configures one PT100 temperature channel from the addresses and channels in a TinaPt100Common
 * description. The constructor creates the pot command elements, the ADC readings, the enable bit
 * and three EEPROM-backed resistance values. Initialize later reads those resistances and hands
 * them to the elements that convert between units.
 */
using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Component.TinaPt100;

namespace Ralvinix.Hops.I2c.Subsystem.TinaPt100
{
    public sealed class TinaBxPt100 : AbstractTinaPt100
    {
        public TinaBxPt100(uint handle, string channel, string description, 
            TinaPt100Common pt, float defaultR1, float defaultR2, float defaultR3)
            : base(handle, channel, description)
        {
            string s;

            s = string.Format("PT100 {0} Temp Cmd (0-255)", channel);
            // All three command elements target the same pot channel; ActOhm, R4 and DT are not
            // created here, so they stay null.
            CmdPot = new TinaPt100CmdPotDacElement(s, new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));

            s = string.Format("PT100 {0} Temp Cmd (ohm)", channel);
            CmdOhm = new TinaBxPt100CmdOhmDacElement(s, new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));

            s = string.Format("PT100 {0} Temp Cmd (degC)", channel);
            CmdDegC = new TinaBxPt100CmdDegCDacElement(s, new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));

            s = string.Format("PT100 {0} Temp Act (degC)", channel);
            ActDegC = new TinaBxPt100ActDegCAdcElement(s, new Ads7828Adc(handle, pt.AdcI2cSlaveAddress, pt.AdcActChannel));

            s = string.Format("PT100 {0} Drive (V)", channel);
            DriveVolt = new TinaBxPt100DriveVAdcElement(s, new Ads7828Adc(handle, pt.AdcI2cSlaveAddress, pt.AdcDriveChannel));

            s = string.Format("PT100 {0} Enable", channel);
            Enable = new OutputBitElement(s, new Pca9555OutputBit(handle, pt.EnableI2cSlaveAddress, pt.EnableBit), "Disabled", "Enabled", true);

            R1 = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationR1);
            R2 = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationR2);
            R3 = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationR3);

            // The defaults arrive as float and widen to double, the type that CheckRValue compares
            // against.
            DefaultR1 = defaultR1;
            DefaultR2 = defaultR2;
            DefaultR3 = defaultR3;
        }

        public override void Initialize()
        {
            // CheckRValue replaces readings below 1, above 1e12 or equal to NaN with the
            // constructor default, so a value cleared to NaN by ClearRValues yields DefaultR1.
            double r1 = CheckRValue(R1.Read(), DefaultR1);
            double r2 = CheckRValue(R2.Read(), DefaultR2);
            double r3 = CheckRValue(R3.Read(), DefaultR3);
            ((TinaBxPt100CmdOhmDacElement)CmdOhm).Initialize(r1, r2, r3);
            ((TinaBxPt100CmdDegCDacElement)CmdDegC).Initialize(r1, r2, r3);
            ((TinaBxPt100ActDegCAdcElement)ActDegC).Initialize(r1);
        }
    }
}
