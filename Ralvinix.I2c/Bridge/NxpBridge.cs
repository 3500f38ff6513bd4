using Ralvinix.Common;
using Ralvinix.Rs232;

namespace Ralvinix.I2c.Bridge
{
	/// <summary>
	/// Implements the I2C bridge API over NXP's SC18IM700 UART-to-I2C bridge:
	/// 'S', slave address, byte count, data bytes, ..., 'P'.
	/// </summary>
	public class NxpBridge : I2cBridge
	{
		/// <summary>
		/// Host port speed. The constructor opens at this rate and sends no setup commands to the
		/// bridge.
		/// </summary>
		private static readonly int RS232Baud = 9600;

		public NxpBridge(uint port) : base(port, false, false)
		{
			SerialPortManager.Instance(Handle).Close();
			SerialPortManager.Instance(Handle).Open(RS232Baud);
		}

		#region I2cBridge Members

		///<summary>read a value from the I2C device</summary>
		///<param name = "address" > 8-bit bus address</param>
		///<param name = "command" > device-defined command, sent most significant byte first </param>
		///<param name = "commandBytes" > number of bytes to send to device for command </param>
		///<param name = "dataBytes" > number of bytes to return from device for data </param>
		///<param name = "alt" > unused </param>
		///<returns>device-defined return value (0...2^32-1) </returns>
		public override uint Read(byte address, ushort command, byte commandBytes, byte dataBytes, bool alt)
		{
			// The command goes out as commandBytes bytes, most significant first. Reply bytes fold
			// most significant first: {0x12, 0x34} gives 0x1234. Above 4 data bytes the uint wraps
			// and keeps only the last four.
			byte[] reply = Read(address, Endian.ToBytes(command, commandBytes), commandBytes, dataBytes, alt);

			uint result = 0;
			for (int i = 0; i < dataBytes; i++)
			{
				result = (256 * result) + reply[i];
			}
			return result;
		}

		///<summary>write a value to the I2C device</summary>
		///<param name = "address" > 8-bit bus address</param>
		///<param name = "command" > device-defined command, sent most significant byte first </param>
		///<param name = "commandBytes" > number of bytes to send to device for command </param>
		///<param name = "data" > data to send to device, most significant byte first </param>
		///<param name = "dataBytes" > number of Bytes to send to device for data </param>
		public override void Write(byte address, ushort command, byte commandBytes, uint data, byte dataBytes)
		{
			Write(address, Endian.ToBytes(command, commandBytes), commandBytes, Endian.ToBytes(data, dataBytes), dataBytes);
		}

		///<summary>Read up to to 255 bytes from the device</summary>
		public override byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes, bool alt)
		{
			// 7 framing bytes: S, write address, count, then S, read address, count, P. With
			// commandBytes 2 the sentence is 9 bytes and n ends at 9.
			byte[] sentence = new byte[commandBytes + 7];
			int n = 0;
			sentence[n++] = (byte)'S';
			// Bit 0 is the read/write bit. It is cleared here for the command phase and set below
			// for the read phase.
			sentence[n++] = (byte)(address & 0xFE);
			sentence[n++] = commandBytes;
			for (int i = 0; i < commandBytes; i++)
			{
				sentence[n++] = command[i];
			}
			sentence[n++] = (byte)'S';
			sentence[n++] = (byte)(address | 1);
			sentence[n++] = dataBytes;
			sentence[n++] = (byte)'P';
			return SerialPortManager.Instance(Handle).ReadBytes(sentence, n, dataBytes);
		}

		///<summary>Write up to to 255 bytes to device</summary>
		public override void Write(byte address, byte[] command, byte commandBytes, byte[] data, byte dataBytes)
		{
			// 4 framing bytes: S, address, count, P. The count byte holds commandBytes +
			// dataBytes, so their sum must stay at or below 255.
			byte[] sentence = new byte[commandBytes + dataBytes + 4];
			int n = 0;
			sentence[n++] = (byte)'S';
			sentence[n++] = (byte)(address & 0xFE);
			sentence[n++] = (byte)(commandBytes + dataBytes);
			for (int i = 0; i < commandBytes; i++)
			{
				sentence[n++] = command[i];
			}
			for (int i = 0; i < dataBytes; i++)
			{
				sentence[n++] = data[i];
			}
			sentence[n++] = (byte)'P';
			SerialPortManager.Instance(Handle).WriteBytes(sentence, n);
		}

		#endregion I2cBridge Members
	}
}
