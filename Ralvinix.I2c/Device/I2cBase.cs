/*
 * Holds the state every device wrapper shares: the bridge handle, the chip address, a free Text
 * label, and a Format string. Format defaults to "0", and ADS7828 and DS1682 replace it.
 */
#region Using directives


#endregion Using directives

namespace Ralvinix.I2c.Device
{
    public abstract class I2cBase
    {
        public I2cBase(uint handle, byte address)
        {
            Handle = handle;
            Address = address;
            Text = string.Empty;
            Format = "0";
        }

        public byte Address { get; private set; }

        public string Text { get; set; }

        public string Format { get; set; }

        #region Properties

        protected uint Handle { get; set; }

        #endregion Properties
    }
}
