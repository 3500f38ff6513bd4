/*
 * Defines what every bridge must implement: two Read and two Write overloads, one carrying command
 * and data as integers and one as byte arrays. It also holds two flags that are fixed at
 * construction.
 */
#region Using directives


#endregion Using directives

namespace Ralvinix.I2c.Bridge
{
    public abstract class I2cBridge
    {
        /// <summary>
        /// The flags are only stored here. DummyBridge passes true for both and IPortBridge passes
        /// false for both.
        /// </summary>
        public I2cBridge(uint handle, bool doMatchTwo, bool doHighLowDiscard)
        {
            Handle = handle;
            DoMatchTwo = doMatchTwo;
            DoHighLowDiscard = doHighLowDiscard;
        }

        public bool DoMatchTwo { get; private set; }

        public bool DoHighLowDiscard { get; private set; }

        /// <summary>
        /// Subclasses use the handle to reach their transport; IPortBridge passes it to
        /// SerialPortManager.Instance.
        /// </summary>
        protected uint Handle { get; set; }

        public abstract uint Read(byte address, ushort command, byte commandBytes, byte dataBytes, bool alt);

        public abstract void Write(byte address, ushort command, byte commandBytes, uint data, byte dataBytes);

        public abstract byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes, bool alt);

        public abstract void Write(byte address, byte[] command, byte commandBytes, byte[] data, byte dataBytes);
    }
}
