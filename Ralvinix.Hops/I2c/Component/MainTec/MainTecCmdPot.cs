namespace Ralvinix.Hops.I2c.Component.MainTec
{
    using Ralvinix.Hops.I2c.Element;

    /// <summary>
    /// The command to Main TE Cooler through the potentiometer.
    /// </summary>
    public class MainTecCmdPot : DacElement
    {
        #region Constructors - Loco, Laser

        /// <summary>
        /// Adds no behaviour of its own; conversion and range handling all come from DacElement.
        /// </summary>
        public MainTecCmdPot(string text, IDac dac)
            : base(text, dac)
        {
        }
        #endregion
    }
}
