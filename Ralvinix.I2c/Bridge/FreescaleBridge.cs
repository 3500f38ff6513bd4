using System;
using Ralvinix.Rs232;

namespace Ralvinix.I2c.Bridge
{
	/// <summary>
	/// Implements the I2C bridge API, using an RS232 channel to communicate with the bridge.
	/// </summary>
	public class FreescaleBridge : I2cBridge
	{
		private static readonly int RS232Baud = 19200;
		private uint port = 1;

		public FreescaleBridge(uint port) : base(port, false, false)
		{
			this.port = port;

			// Make sure we're starting with a known state so we catch leftover
			// response data
			SerialPortManager.Instance(Handle).Close();
			// The port is closed and reopened so each bridge starts from a fresh session.
			SerialPortManager.Instance(Handle).Open(RS232Baud, "HOPS>", true);

			// Clean up after Freescale board reboots
			try
			{
				// Sends a bare carriage return to flush whatever the board prints after a reboot.
				// A failure here is only logged, so construction still succeeds.
				SerialPortManager.Instance(Handle).ReadString("\r");
			}
			catch (Exception e)
			{
				Console.WriteLine("FreescaleBridge constuctor: " + e.Message);
			}
		}

		#region I2cBridge Members

		///<summary>read a value from the I2C device</summary>
		///<param name = "address" > 8-bit bus address</param>
		///<param name = "command" > device-defined command </param>
		///<param name = "commandBytes" > number of bytes to send to device for command </param>
		///<param name = "dataBytes" > number of bytes to return from device for data </param>
		///<param name = "alt" > true = alt channel </param>
		///<returns>device-defined return value (0...2^32-1) </returns>
		public override uint Read(byte address, ushort command, byte commandBytes, byte dataBytes, bool alt)
		{
			// The 8-bit address is halved to the 7-bit form and the command length is given in
			// bits. For example, address 0xA0, 2 command bytes, command 16 and 2 data bytes give
			// "?I2C=80,16,16,2\r".
			string sentence =
				(alt ? "?I2CALT=" : "?I2C=") +
				(address / 2) + "," +
				8 * commandBytes + "," +
				command + "," +
				dataBytes +
				"\r";
			string staResponse = SerialPortManager.Instance(Handle).ReadString(sentence);

			// Any reply containing "Error" is treated as a device failure.
			if (staResponse.Contains("Error"))
				throw new Exception("FreescaleBridge.Read: CPU reported: " + staResponse);

			// The reply is space-separated hex bytes and must hold exactly dataBytes entries.
			string[] dataBytesFromCpu = staResponse.Split(' ');

			if (dataBytesFromCpu.Length != dataBytes)
				throw new Exception("FreescaleBridge.Read: CPU did not return the expected number of data Bytes");

			uint result = 0;

			try
			{
				for (int i = 0; i < dataBytes; i++)
				{
					// Bytes arrive most significant first, so "12 34" gives 0x1234. With more than
					// four bytes, only the last four survive in the uint.
					result = (uint)((256 * result) + Convert.ToInt32(dataBytesFromCpu[i], 16));
				}
			}
			catch
			{
				throw new Exception("FreescaleBridge.Read: Error parsing CPU response");
			}
			return result;

		}

		///<summary>write a value to the I2C device</summary>
		///<param name = "address" > 8-bit bus address</param>
		///<param name = "command" > device-defined command </param>
		///<param name = "commandBytes" > number of bytes to send to device for command </param>
		///<param name = "data" > data to send to device</param>
		///<param name = "dataBytes" > number of Bytes to send to device for data </param>
		public override void Write(byte address, ushort command, byte commandBytes, uint data, byte dataBytes)
		{
			// A write has no leading "?" and sends the data value in decimal.
			String sentence =
				"I2C=" +
				(address / 2) + "," +
				8 * commandBytes + "," +
				command + "," +
				dataBytes +
				"," +
				data +
				"\r";
			// ReadString sends the sentence and waits for the reply, which is then discarded.
			SerialPortManager.Instance(Handle).ReadString(sentence);
		}

		///<summary>Read up to to 255 bytes from the device</summary>
		///<param name = "address" > 8-bit bus address</param>
		///<param name = "command" > array of bytes to send to device for command </param>
		///<param name = "commandBytes" > number of bytes in command[] </param>
		///<param name = "dataBytes" > number of bytes to return from device for data </param>
		///<param name = "alt" > true = alt channel </param>
		///<returns>array of device-defined return values </returns>
		public override byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes, bool alt)
		{
			return null;
		}

		///<summary>Write up to to 255 bytes to device</summary>
		///<param name = "address" > 8-bit bus address</param>
		///<param name = "command" > array of bytes to send to device for command </param>
		///<param name = "commandBytes" > number of bytes in command[] </param>
		///<param name = "data" > array of bytes to send to device for data </param>
		///<param name = "dataBytes" > number of bytes in data[] </param>
		public override void Write(byte address, byte[] command, byte commandBytes, byte[] data, byte dataBytes)
		{
		}

		#endregion I2cBridge Members
	}
}
