/*
 * Treats one pin of an expander as a boolean, numbering pins consecutively across 8-bit ports.
 * Static GetBit and SetBit do the work through PCA9555's per-port read and write methods. The
 * instance versions pass the stored handle, address and bit number.
 */
#region Using directives


#endregion Using directives

namespace Ralvinix.I2c.Device
{
    public class PCA9555Bit : I2cBase
    {
        #region Class variables

        private byte bitNumber;

        #endregion Class variables

        public PCA9555Bit(uint handle, byte i2cAddr, byte bitNumber)
            : base(handle, i2cAddr)
        {
            this.bitNumber = bitNumber;
        }

        public static bool GetBit(uint handle, byte i2cAddr, byte bitNumber)
        {
            // For bitNumber 10, the mask is 1 << 2 = 0x04 and the port is 1.
            byte bit  = (byte)(1 << (bitNumber % 8));
            byte port = (byte)(bitNumber / 8);
            byte code = PCA9555.ReadPort(handle, i2cAddr, port);
            byte pol  = PCA9555.ReadInv(handle, i2cAddr, port);
            // True when the port bit differs from the polarity bit, so a pin whose polarity bit is
            // set reads back inverted.
            return (code & bit) != (pol & bit);
        }

        public static void SetBit(uint handle, byte i2cAddr, byte bitNumber, bool bitValue)
        {
            byte bit  = (byte)(1 << (bitNumber % 8));
            byte port = (byte)(bitNumber / 8);
            byte dir  = PCA9555.ReadDir(handle, i2cAddr, port);
            byte pol  = PCA9555.ReadInv(handle, i2cAddr, port);
            // All three registers are read first, so the port byte written back below keeps the
            // other seven bits as ReadPort returned them.
            byte code = PCA9555.ReadPort(handle, i2cAddr, port);

            // Make bit an output (direction bit=0)

            dir &= (byte)~bit;
            PCA9555.WriteDir(handle, i2cAddr, port, dir);

            // Apply polarity

            if ((pol & bit) != 0)
            {
                // Inverting here matches GetBit, which inverts on read, so a value set with SetBit
                // reads back the same through GetBit.
                bitValue = !bitValue;
            }

            // Set or clear the code bit in the update register

            if (bitValue)
            {
                code |= bit;   // set code bit
            }
            else
            {
                code &= (byte)~bit;  // clear code bit
            }

            // Write the code to the device output port

            PCA9555.WritePort(handle, i2cAddr, port, code);
        }

        public bool GetBit()
        {
            return GetBit(Handle, Address, bitNumber);
        }

        public void SetBit(bool bitValue)
        {
            SetBit(Handle, Address, bitNumber, bitValue);
        }
    }
}
