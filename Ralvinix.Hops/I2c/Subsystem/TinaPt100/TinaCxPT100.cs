/*
 * Builds all the elements of one PT100 temperature channel. Its set point is reached through one
 * AD5254 pot channel, readback and drive voltage through an ADS7828 ADC, enable and fault through
 * PCA9555 bits, and calibration resistors through an M24C64 EEPROM. The constructor does no bus
 * I/O. Initialize reads the stored resistors, checks each against its default, and passes them to
 * the ohm, degC and readback conversion elements.
 */
using Ralvinix.Hops.I2c.Component.TinaPt100;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.TinaPt100
{
    public sealed class TinaCxPT100 : AbstractTinaPt100
    {
        public TinaCxPT100(uint handle, string channel, string description, TinaPt100Common pt, float defaultR1, float defaultR2, float defaultR3, float defaultR4)
            : base(handle, channel, description)
        {
            string cmdPotText = $"PT100 {channel} Temp Cmd (0-255)";
            string cmdOhmText = $"PT100 {channel} Temp Cmd (ohm)";
            string cmdDegCText = $"PT100 {channel} Temp Cmd (degC)";
            string actDegCText = $"PT100 {channel} Temp Act (degC)";
            string driveVoltText = $"PT100 {channel} Drive (V)";
            string enableText = $"PT100 {channel} Enable";
            string faultText = $"PT100 {channel} Fault";
            // Three elements drive the same pot channel, as raw position, ohms and degC, so a
            // write through any of them moves the same pot.
            CmdPot = new TinaPt100CmdPotDacElement(cmdPotText, new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));
            CmdOhm = new TinaCxPt100CmdOhmDacElement(cmdOhmText, new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));
            CmdDegC = new TinaCxPt100CmdDegCDacElement(cmdDegCText, new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));
            ActDegC = new TinaCxPt100ActDegCAdcElement(actDegCText, new Ads7828Adc(handle, pt.AdcI2cSlaveAddress, pt.AdcActChannel));
            DriveVolt = new TinaCxPt100DriveVoltAdcElement(driveVoltText, new Ads7828Adc(handle, pt.AdcI2cSlaveAddress, pt.AdcDriveChannel));
            Enable = new OutputBitElement(enableText, new Pca9555OutputBit(handle, pt.EnableI2cSlaveAddress, pt.EnableBit), "Disabled", "Enabled", true);
            Fault = new InputBitElement(faultText, new Pca9555InputBit(handle, pt.FaultI2cAddress, pt.FaultBit), "Fault", "OK", false);
            // R1 to R4 and DT come from per-channel EEPROM locations; the defaults stored below
            // are what Initialize hands to CheckRValue.
            R1 = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationR1);
            R2 = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationR2);
            R3 = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationR3);
            R4 = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationR4);
            DT = new M24C64<float>(handle, pt.EepromI2cAddress, pt.EepromLocationDT);
            DefaultR1 = defaultR1;
            DefaultR2 = defaultR2;
            DefaultR3 = defaultR3;
            DefaultR4 = defaultR4;
            // R5 has no EEPROM slot and is always 10 kOhm.
            DefaultR5 = 10000;
            DefaultDT = 0;
        }

        public override void Initialize()
        {
            double r1 = CheckRValue(R1.Read(), DefaultR1);
            double r2 = CheckRValue(R2.Read(), DefaultR2);
            double r3 = CheckRValue(R3.Read(), DefaultR3);
            double r4 = CheckRValue(R4.Read(), DefaultR4);
            double r5 = DefaultR5;
            // The casts that follow need CmdOhm, CmdDegC and ActDegC to keep the types set in the
            // constructor; otherwise they throw InvalidCastException.
            double dT = CheckDT(DT.Read());
            ((TinaCxPt100CmdOhmDacElement)CmdOhm).Initialize(r1, r2, r3);
            ((TinaCxPt100CmdDegCDacElement)CmdDegC).Initialize(r1, r2, r3);
            ((TinaCxPt100ActDegCAdcElement)ActDegC).Initialize(r1, r4, r5, dT);
        }
    }
}
