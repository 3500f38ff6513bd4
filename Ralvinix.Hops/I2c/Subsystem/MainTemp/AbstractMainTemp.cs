/*
 * Builds the main temperature control channel from I2C parts: a digital pot sets the command, an
 * ADC reads the sensed value and the drive voltage, and an expander bit enables the channel.
 * AbstractMainTemp holds the addressing as protected properties. A derived constructor must set
 * them before calling CreateMainTemp, which reads them once when it creates the devices.
 * PoquitoMainTemp supplies its own addresses and channels, then discards the enable element.
 */
using System.Collections.Generic;
using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Component.MainTec;

namespace Ralvinix.Hops.I2c.Subsystem.MainTemp
{
    public abstract class AbstractMainTemp : AbstractTemp
    {
        /// <summary>
        /// These defaults apply to any value that a derived constructor does not set before it
        /// calls CreateMainTemp.
        /// </summary>
        public AbstractMainTemp(uint handle)
        {
            PotSlaveAddress = 0;
            PotCmdChannel = 0;
            AdcSlaveAddress = 0;
            AdcSenseChannel = 0;
            AdcDriveChannel = 0;
            FullScaleDriveVolt = 1;
            EnableSlaveAddress = 0;
            EnableBitNumber = 0;
        }

        protected byte PotSlaveAddress { get; set; }
        protected byte PotCmdChannel { get; set; }

        protected byte AdcSlaveAddress { get; set; }
        protected byte AdcSenseChannel { get; set; }
        protected byte AdcDriveChannel { get; set; }
        protected double FullScaleDriveVolt { get; set; }

        protected byte EnableSlaveAddress { get; set; }
        protected byte EnableBitNumber { get; set; }

        public override void Initialize()
        {
        }

        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);
            // Add skips null entries, so Enable is left out for Poquito, and Fault is not listed
            // at all.
            Add(new DummyElement("********** MAIN TEMPERATURE **********"), ref list);
            Add(CmdPot, ref list);
            Add(CmdOhm, ref list);
            Add(CmdDegC, ref list);
            Add(ActOhm, ref list);
            Add(ActDegC, ref list);
            Add(DriveVolt, ref list);
            Add(Enable, ref list);
        }

        protected void CreateMainTemp(uint handle)
        {
            ChannelName = "Main";
            // The three command elements drive the same pot channel through separate Ad5254Dac
            // instances, each presenting the setting in its own unit; the two sensed elements
            // likewise share one ADC channel.
            CmdPot = new MainTecCmdPot("Main Temp Cmd (0-255)",
                new Ad5254Dac(handle, PotSlaveAddress, PotCmdChannel));
            CmdOhm = new MainTecCmdOhm("Main Temp Cmd (ohm)",
                new Ad5254Dac(handle, PotSlaveAddress, PotCmdChannel));
            CmdDegC = new MainTecCmdDegC("Main Temp Cmd (degC)",
                new Ad5254Dac(handle, PotSlaveAddress, PotCmdChannel));
            ActOhm = new MainTecActOhm("Main Temp Act (ohm)",
                new Ads7828Adc(handle, AdcSlaveAddress, AdcSenseChannel));
            ActDegC = new MainTecActDegC("Main Temp Act (degC)", 
                new Ads7828Adc(handle, AdcSlaveAddress, AdcSenseChannel));
            // FullScaleDriveVolt is read here, so a value set after this call has no effect on
            // DriveVolt.
            DriveVolt = new MainTecDriveV("Main Temp Drive (V)",
                new Ads7828Adc(handle, AdcSlaveAddress, AdcDriveChannel), FullScaleDriveVolt);
            Enable = new OutputBitElement("Main Temp Enable", 
                new Pca9555OutputBit(handle, EnableSlaveAddress, EnableBitNumber), "Enabled", "Disabled", false);
            Fault = null;
        }
    }

    /// <summary>
    /// This class uses the Poquito scheme
    /// </summary>
    public class PoquitoMainTemp : AbstractMainTemp
    {
        public PoquitoMainTemp(uint handle)
            : base(handle)
        {
            PotSlaveAddress = I2cAddress.Pot.PoquitoMainTempCmd;
            PotCmdChannel = PotChannel.PoquitoMainTempCmd;
            AdcSlaveAddress = I2cAddress.Adc.HeadBoard;
            // Sense and drive readings come from channels 6 and 7 of the head-board ADC, and the
            // drive reading is scaled to a FullScaleDriveVolt of 24.
            AdcSenseChannel = 6;
            AdcDriveChannel = 7;
            FullScaleDriveVolt = 24;
            EnableSlaveAddress = 0;
            EnableBitNumber = 0;
            CreateMainTemp(handle);
            Enable = null; // we write 0 to the temp pot to turn off Power. For poquito there is no Enable
        }
    }
}
