namespace Ralvinix.I2c.Device
{
	///<summary>
	/// NXP PCA9555 16-bit GPIO expander
	///
	/// This class inherits I2cBase instead of PCA9555 because we don't want the word's
	/// GPIO settings related to individual Bytes to affect each other
	/// </summary>
	public class PCA9555Word : I2cBase
	{
		public PCA9555Word(uint handle, byte i2cAddr)
			: base(handle, i2cAddr)
		{
			// Four hex digits cover the full 16-bit word.
			Format = "X4";
		}

		#region STATIC METHODS

		static public ushort Read(uint handle, byte i2cAddr)
		{
			byte byte0 = PCA9555.ReadPort(handle, i2cAddr, 0);
			byte byte1 = PCA9555.ReadPort(handle, i2cAddr, 1);

			byte inv0 = PCA9555.ReadInv(handle, i2cAddr, 0);
			byte inv1 = PCA9555.ReadInv(handle, i2cAddr, 1);

			// Port 1 is the high byte, so byte1 0x12 and byte0 0x34 give 0x1234.
			ushort word = (ushort)((byte1 << 8) + byte0);
			ushort inv = (ushort)((inv1 << 8) + inv0);

			// Bulk of I2C software assumes that a "1" bit means "on" and that inverted
			// IO's will read "off" (ground voltage). Since the inversion bit means 1 will
			// read as 0 and thus a desired "on" would read as "off;"
			// we use XOR to resolve this inconsistency
			word ^= inv;

			return word;
		}

		static public void Write(uint handle, byte i2cAddr,ushort word)
		{
			// The inversion registers are read from the device on every call so the XOR matches
			// its current settings.
			byte inv0 = PCA9555.ReadInv(handle, i2cAddr, 0);
			byte inv1 = PCA9555.ReadInv(handle, i2cAddr, 1);

			ushort inv = (ushort)((inv1 << 8) + inv0);

			// Bulk of I2C software assumes that a "1" bit means "on" and that inverted
			// IO's will read "off" (ground voltage). Since the inversion bit means 1 will
			// read as 0 and thus a desired "on" would read as "off;"
			// we use XOR to resolve this inconsistency
			word ^= inv;

			byte byte0 = (byte)(word & 0xFF);
			byte byte1 = (byte)((word >> 8) & 0xFF);

			// Port 0 (the low byte) is written before port 1 in separate calls, so the 16 pins do
			// not all change at once.
			PCA9555.WritePort(handle, i2cAddr, 0, byte0);
			PCA9555.WritePort(handle, i2cAddr, 1, byte1);
		}

		#endregion

		#region INSTANCE METHODS

		public ushort ReadWord()
		{
			return Read(Handle, Address);
		}
		public void WriteWord(ushort word)
		{
			Write(Handle, Address, word);
		}

		#endregion
	}
}
