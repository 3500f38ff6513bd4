using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.TinaPt100
{
    public abstract class AbstractTinaPt100 : AbstractTemp
    {
        /// <summary>
        /// The defaults stay NaN until a derived class sets them, and the EEPROM elements stay
        /// unset until it creates them.
        /// </summary>
        public AbstractTinaPt100(uint handle, string channelLetter, string channelName)
        {
            ChannelLetter = channelLetter;
            ChannelName = channelName;
            CmdPot = null;
            CmdOhm = null;
            CmdDegC = null;
            ActOhm = null;
            ActDegC = null;
            DriveVolt = null;
            Enable = null;
            Fault = null;
            DefaultR1 = double.NaN;
            DefaultR2 = double.NaN;
            DefaultR3 = double.NaN;
            DefaultR4 = double.NaN;
            DefaultR5 = double.NaN;
            DefaultDT = double.NaN;
        }

        public string ChannelLetter { get; protected set; }

        public M24C64<float> R1 { get; protected set; }
        public M24C64<float> R2 { get; protected set; }
        public M24C64<float> R3 { get; protected set; }
        public M24C64<float> R4 { get; protected set; }
        public M24C64<float> DT { get; protected set; }

        protected double DefaultR1 { get; set; }
        protected double DefaultR2 { get; set; }
        protected double DefaultR3 { get; set; }
        protected double DefaultR4 { get; set; }
        protected double DefaultR5 { get; set; }
        protected double DefaultDT { get; set; }

        /// <summary>
        /// R1 to R3 must exist before this is called; R4 is optional and skipped when null.
        /// </summary>
        public void SetDefaultRValues()
        {
            // These writes are expected to fail if write protect is enabled.
            R1.Write((float)DefaultR1);
            R2.Write((float)DefaultR2);
            R3.Write((float)DefaultR3);
            if (R4 != null) R4.Write((float)DefaultR4);
            // R5 and DT are never written.  
            // They are used only with user custom RT tables.
        }
        public void ClearRValues()
        {
            // This write is expected to fail if write protect is enabled.
            R1.Write(float.NaN);
            R2.Write(float.NaN);
            R3.Write(float.NaN);
            if (R4 != null) R4.Write(float.NaN);
            // R5 and DT are never cleared.  
            // They are used only with user custom RT tables.
        }

        protected double CheckRValue(double r, double rDefault)
        {
            // Comparisons with NaN are false, so the Equals check is what catches NaN. Any value
            // outside 1 to 1e12, such as 0.5, falls back to rDefault.
            if (r < 1 || r > 1e12 || r.Equals(double.NaN))
                return rDefault;
            return r;
        }
        protected double CheckDT(double dT)
        {
            // A NaN or out-of-range offset becomes 0 rather than a stored default.
            if (dT < -1e12 || dT > 1e12 || dT.Equals(double.NaN))
                return 0;
            return dT;
        }
    }
}
