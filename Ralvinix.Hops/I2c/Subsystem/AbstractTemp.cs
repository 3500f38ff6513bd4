using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem
{
    /// <summary>
    /// This class just defines the required set of members and methods for
    /// TinaPt100 and MainTec, so that generic code can be written.
    /// </summary>
    public abstract class AbstractTemp : AbstractSubsystem
    {
        protected AbstractTemp() { }

        /// <summary>
        /// Implementations may read calibration data here and pass it into their elements.
        /// </summary>
        public abstract void Initialize();

        public string ChannelName { get; protected set; }

        /// <summary>
        /// CmdPot, CmdOhm and CmdDegC may drive the same DAC channel in different units, as
        /// TinaBxPt100 does.
        /// </summary>
        public DacElement CmdPot { get; protected set; }
        public DacElement CmdOhm { get; protected set; }
        public DacElement CmdDegC { get; protected set; }
        public AdcElement ActOhm { get; protected set; }
        public AdcElement ActDegC { get; protected set; }
        public AdcElement DriveVolt { get; protected set; }
        public OutputBitElement Enable { get; protected set; }
        public InputBitElement Fault { get; protected set; }
        public InputBitElement UnderTemp { get; protected set; }
        public InputBitElement OverTemp { get; protected set; }

        /// <summary>
        /// Unlike the other members, this one has a public setter, so it can be assigned from
        /// outside a subclass.
        /// </summary>
        public OutputBitElement BreakInterlockOnFault { get; set; }
    }
}
