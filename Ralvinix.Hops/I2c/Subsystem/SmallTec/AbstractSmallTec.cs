/*
 * Builds the elements of one SmallTec temperature channel from the addresses and channel numbers
 * in a SmallTecCommon. The three command elements drive the same potentiometer channel, and the
 * two actual-value elements read the same ADC channel. Each works through its own device object,
 * so they show one value in different units. MiniX640SmallTec adds an EEPROM-held reference
 * voltage that Initialize pushes into the two actual-value elements.
 */
using Ralvinix.Hops.I2c.Component.SmallTec;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.SmallTec {
    public abstract class AbstractSmallTec : AbstractTemp {

        public AbstractSmallTec(uint handle, string channelName,
            SmallTecCommon st)
            : base() {
            ChannelName = channelName;

            // Titles are built from the channel name; a channel named X gives titles such as "X
            // Act (ohm)".
            string cmdTitle = channelName + " Cmd (0-255)";
            string cmdOhmTitle = channelName + " Cmd (ohm)";
            string cmdDegTitle = channelName + " Cmd (degC)";
            string actOhmTitle = channelName + " Act (ohm)";
            string actDegTitle = channelName + " Act (degC)";
            string driveTitle = channelName + " Drive (V)";
            string enableTitle = channelName + " Enable";

            CmdPot = new SmallTecCmdPotDacElement(cmdTitle,
               new Ad5254Dac(handle, st.PotI2cSlaveAddress, st.PotCmdChannel));

            CmdOhm = new SmallTecCmdOhmDacElement(cmdOhmTitle,
               new Ad5254Dac(handle, st.PotI2cSlaveAddress, st.PotCmdChannel));

            CmdDegC = new SmallTecCmdDegCDacElement(cmdDegTitle,
               new Ad5254Dac(handle, st.PotI2cSlaveAddress, st.PotCmdChannel));

            ActOhm = new SmallTecActOhmAdcElement(actOhmTitle,
               new Ads7828Adc(handle, st.AdcI2cSlaveAddress, st.AdcActChannel));

            ActDegC = new SmallTecActDegCAdcElement(actDegTitle,
               new Ads7828Adc(handle, st.AdcI2cSlaveAddress, st.AdcActChannel));

            DriveVolt = new SmallTecDriveVoltAdcElement(driveTitle,
               new Ads7828Adc(handle, st.AdcI2cSlaveAddress, st.AdcDriveChannel));

            // An enable address of zero means the channel has no enable bit, so Enable stays null.
            if (st.EnableI2cSlaveAddress != 0)
                Enable = new OutputBitElement(enableTitle, new Pca9555OutputBit(handle,
                   st.EnableI2cSlaveAddress, st.EnableBit), "Disabled", "Enabled", true);
            else
                Enable = null;

            Fault = null;
        }
    }

    public class MiniX640SmallTec : AbstractSmallTec {
        Ralvinix.I2c.Device.M24C64<float> eepromVref;

        public MiniX640SmallTec(uint handle, string name, SmallTecCommon st) :
            base(handle, name, st) {

            eepromVref = new Ralvinix.I2c.Device.M24C64<float>(handle,
            st.EepromI2cAddress, st.EepromLocationVref);

        }

        public override void Initialize() {
            if (eepromVref == null) return;

            // Until this runs, ActOhm keeps its default reference of 2.5. The casts hold because
            // the base constructor created exactly these element types.
            double vRef = eepromVref.Read();
            ((SmallTecActOhmAdcElement)ActOhm).SetVref(vRef);
            ((SmallTecActDegCAdcElement)ActDegC).SetVref(vRef);
        }
    }
}
