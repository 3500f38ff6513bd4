/*
 * Reads single digital input bits over I2C and presents them as elements. InputBitElement wraps
 * any IInputBit with an optional inversion and a pair of labels. Pca9555InputBit asks the PCA9555
 * bit helper directly, while Stm32InputBit reads a whole word at a register location and tests one
 * bit of it.
 */
namespace Ralvinix.Hops.I2c.Element {

    public class InputBitElement : PrimitiveElement {
        public InputBitElement(string description, IInputBit bit, string setText, string clearText,
           bool invert) {

            Description = description;
            Format = string.Empty;
            InputBit = bit;
            SetText = setText;
            ClearText = clearText;
            Invert = invert;
        }

        private IInputBit InputBit { get; set; }

        private string SetText { get; set; }

        private string ClearText { get; set; }

        private bool Invert { get; set; }

        public bool Read() {
            // XOR with Invert flips the raw bit: Invert true and a raw true read give false.
            return Invert ^ InputBit.Read();
        }

        public string ReadText() {
            return InputBit.Read() ? SetText : ClearText;
        }
    }

    public class Pca9555InputBit : IInputBit {
        public Pca9555InputBit(uint handle, byte slaveAddress, byte bitNumber) {
            Handle = handle; SlaveAddress = slaveAddress; BitNumber = bitNumber;
        }

        private uint Handle { get; set; }
        private byte SlaveAddress { get; set; }
        private byte BitNumber { get; set; }

        public virtual bool Read() {
            return Ralvinix.I2c.Device.PCA9555Bit.GetBit(Handle, SlaveAddress, BitNumber);
        }
    }

    public class Stm32InputBit : IInputBit {
        public Stm32InputBit(uint handle, byte slaveAddress, ushort location, byte bitNumber) {
            Handle = handle;
            SlaveAddress = slaveAddress;
            Location = location;
            BitNumber = bitNumber;
            // The shift is done in int: bit 3 gives mask 8, and a shift count of 32 or more wraps
            // to its low five bits.
            BitMask = (uint)(1 << bitNumber);
        }

        private uint Handle { get; set; }
        private byte SlaveAddress { get; set; }
        private ushort Location { get; set; }
        private byte BitNumber { get; set; }
        private uint BitMask { get; set; }

        public virtual bool Read() {
            uint state = Ralvinix.I2c.Device.Stm32<uint>.Read(Handle, SlaveAddress, Location);
            // Any set bit under the mask counts as true; for example, state 0x0C with mask 8 gives
            // true.
            return ((state & BitMask) != 0);
        }
    }
}
