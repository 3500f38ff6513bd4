/*
 * Builds the command, actual-temperature, drive-voltage and enable elements of one Tina AX PT100
 * channel from the addresses in a TinaPt100Common, with titles that carry the channel letter. The
 * three command elements share one potentiometer channel through separate device objects. Unlike
 * the SmallTec channel, the enable bit is always created.
 */
using Ralvinix.Hops.I2c.Component.TinaPt100;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.TinaPt100 {

    public sealed class TinaAxPt100 : AbstractTinaPt100 {

        public TinaAxPt100(uint handle, string channel, string description, TinaPt100Common pt) :
            base(handle, channel, description) {
            // A channel of "A" gives titles such as "PT100 A Temp Cmd (0-255)".
            string cmdTitle = string.Format("PT100 {0} Temp Cmd (0-255)", channel);
            string cmdOhmTitle = string.Format("PT100 {0} Temp Cmd (ohm)", channel);
            string cmdDegTitle = string.Format("PT100 {0} Temp Cmd (degC)", channel);
            string actTitle = string.Format("PT100 {0} Temp Act (degC)", channel);
            string driveTitle = string.Format("PT100 {0} Drive (V)", channel);
            string enableTitle = string.Format("PT100 {0} Enable", channel);

            CmdPot = new TinaPt100CmdPotDacElement(cmdTitle,
               new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));

            CmdOhm = new TinaAxPt100CmdOhmDacElement(cmdOhmTitle,
               new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));

            CmdDegC = new TinaAxPt100CmdDegCDacElement(cmdDegTitle,
               new Ad5254Dac(handle, pt.PotI2cSlaveAddress, pt.PotCmdChannel));

            ActDegC = new TinaAxPt100ActDegCAdcElement(actTitle,
               new Ads7828Adc(handle, pt.AdcI2cSlaveAddress, pt.AdcActChannel));

            DriveVolt = new TinaAxPt100DriveVoltAdcElement(driveTitle,
               new Ads7828Adc(handle, pt.AdcI2cSlaveAddress, pt.AdcDriveChannel));

            Enable = new OutputBitElement(enableTitle, new Pca9555OutputBit(handle,
               pt.EnableI2cSlaveAddress, pt.EnableBit), "Disabled", "Enabled", true);
        }

        /// <summary>
        /// Needs no start-up reads; every element is fully set by the constructor.
        /// </summary>
        public override void Initialize() {
        }
    }
}
