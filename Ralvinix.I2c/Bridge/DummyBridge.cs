/*
 * Stands in for a real I2C bridge. It passes the handle to I2cBridge with DoMatchTwo and
 * DoHighLowDiscard both set, and its four transfer overrides make no bus traffic.
 */
#region Using directives


#endregion Using directives

namespace Ralvinix.I2c.Bridge
{
    public class DummyBridge : I2cBridge
    {
        public DummyBridge(uint handle)
            : base(handle, true, true)
        {
        }
        public override uint Read(byte address, ushort command, byte commandBytes, byte dataBytes, bool alt)
        {
            // The numeric read yields 0 whatever address, command or byte counts are given.
            return 0;
        }

        public override void Write(byte address, ushort command, byte commandBytes, uint data, byte dataBytes)
        {
        }

        public override byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes, bool alt)
        {
            // Callers of the byte-array read get null, not an empty array, so they must check
            // before indexing.
            return null;
        }

        public override void Write(byte address, byte[] command, byte commandBytes, byte[] data, byte dataBytes)
        {
        }


    }
}
