using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
    /// <summary>
    /// Adds a head power limit pot that follows the same watt full scale as the other power
    /// elements.
    /// </summary>
    public class TinaCxLdd : TinaBxLdd
    {
        public TinaCxLdd(uint handle)
            : base(handle)
        {
            // Constructors are supposed to be lightweight,
            // but we accept all the I2c in the Initialize.
            HeadPowerLimCmd = new DacElement("Head Power Lim Cmd (W)", new X9119Dac(handle, I2cAddress.Pot.HeadPowerLimCmd), FullScalePowerWatts);
        }

        /// <summary>
        /// Base Initialize runs first, so FullScalePowerWatts already holds the stored value when
        /// the head limit is rescaled.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (!double.IsNaN(FullScalePowerWatts))
            {
                try
                {
                    HeadPowerLimCmd.FullScale = FullScalePowerWatts;
                }
                catch { }
            }
        }
    }
}
