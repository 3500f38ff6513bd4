using System.Runtime.InteropServices;
using System.Text;

namespace Ralvinix.I2c.Ftdi
{
	///<summary>
	/// Wrapper for FTDI's FTCI2C.dll which implements I2C over the FT2232 MPSSE
	/// </summary>
	public static class FTCI2C
	{
		private const string FtcI2cPath = "FTCI2C.dll";

		/// <summary>
		/// Read types: 2 reads the whole buffer as one block, 1 reads it byte by byte.
		/// </summary>
		private const uint BlockReadType = 2;
		private const uint ByteReadType = 1;
		/// <summary>
		/// Write types: 1 sends a single byte, 2 sends pages described by FTC_PAGE_WRITE_DATA.
		/// </summary>
		private const uint ByteWriteType = 1;
		private const uint PageWriteType = 2;
		/// <summary>
		/// Used for both the control-byte acknowledge and the data acknowledge.
		/// </summary>
		private const uint AckTimeoutMs = 100;

		#region DLL Import

		///<summary>
		/// Open the device with this description and serial number and return its handle.
		/// </summary>
		[DllImport(FtcI2cPath)]
		private static extern uint I2C_OpenExSerialNumber([MarshalAs(UnmanagedType.LPArray)] byte[] deviceName,
			[MarshalAs(UnmanagedType.LPArray)] byte[] serialNumber, out uint ftHandle);

		///<summary>
		/// Close an open device.
		/// </summary>
		[DllImport(FtcI2cPath)]
		private static extern uint I2C_Close(uint ftHandle);

		[DllImport(FtcI2cPath)]
		private static extern uint I2C_InitDevice(uint ftHandle, uint clockDivisor);

		[DllImport(FtcI2cPath)]
		private static extern uint I2C_SetMode(uint ftHandle, uint commsMode);

		///<summary>
		/// Write the control bytes (slave address, command), then the data bytes.
		/// </summary>
		[DllImport(FtcI2cPath)]
		private static extern uint I2C_Write(uint ftHandle, byte[] writeControlBuffer, uint numControlBytesToWrite,
			bool controlAcknowledge, uint controlAckTimeoutmSecs, bool stopCondition, uint dataWriteTypes,
			byte[] writeDataBuffer, uint numDataBytesToWrite, bool dataAcknowledge, uint dataAckTimeoutmSecs,
			ref FTC_PAGE_WRITE_DATA pageWriteData);

		///<summary>
		/// Write the control bytes (slave address, command), then read the data bytes.
		/// </summary>
		[DllImport(FtcI2cPath)]
		private static extern uint I2C_Read(uint ftHandle, byte[] writeControlBuffer, uint numControlBytesToWrite,
			bool controlAcknowledge, uint controlAckTimeoutmSecs, uint dataReadTypes,
			byte[] readDataBuffer, uint numDataBytesToRead);

		#endregion DLL Import

		public static uint OpenExSerialNumber(string description, string serialNumber, out uint ftHandle)
		{
			// The native call takes NUL-terminated ASCII, so a terminator is appended. Non-ASCII
			// characters become '?'.
			return I2C_OpenExSerialNumber(Encoding.ASCII.GetBytes(description + "\0"),
				Encoding.ASCII.GetBytes(serialNumber + "\0"), out ftHandle);
		}

		public static uint Close(uint ftHandle)
		{
			return I2C_Close(ftHandle);
		}

		public static uint InitDevice(uint ftHandle, uint clockDivisor)
		{
			return I2C_InitDevice(ftHandle, clockDivisor);
		}

		public static uint SetMode(uint ftHandle, uint commsMode)
		{
			return I2C_SetMode(ftHandle, commsMode);
		}

		///<summary>
		/// Read numberOfDataBytes as one block.
		/// </summary>
		public static uint Read(uint ftHandle, byte[] control, uint numberOfControlBytes, byte[] data, uint numberOfDataBytes)
		{
			// An acknowledge is required for the control bytes.
			return I2C_Read(ftHandle, control, numberOfControlBytes, true, AckTimeoutMs, BlockReadType, data, numberOfDataBytes);
		}

		///<summary>
		/// Read numberOfDataBytes one byte at a time.
		/// </summary>
		public static uint ReadAlt(uint ftHandle, byte[] control, uint numberOfControlBytes, byte[] data, uint numberOfDataBytes)
		{
			return I2C_Read(ftHandle, control, numberOfControlBytes, true, AckTimeoutMs, ByteReadType, data, numberOfDataBytes);
		}

		public static uint WriteByte(uint ftHandle, byte[] control, uint numberOfControlBytes, byte data)
		{
			// The page struct stays zeroed because a byte write does not use pages.
			FTC_PAGE_WRITE_DATA page = new FTC_PAGE_WRITE_DATA();
			// Sends a stop condition after the byte.
			return I2C_Write(ftHandle, control, numberOfControlBytes, true, AckTimeoutMs, true, ByteWriteType,
				new byte[] { data }, 1, true, AckTimeoutMs, ref page);
		}

		public static uint Write(uint ftHandle, byte[] control, uint numberOfControlBytes, byte[] data, uint numberOfDataBytes)
		{
			FTC_PAGE_WRITE_DATA page = new FTC_PAGE_WRITE_DATA();
			// The whole buffer goes as one page of numberOfDataBytes.
			page.NumPages = 1;
			page.NumBytesPerPage = numberOfDataBytes;
			return I2C_Write(ftHandle, control, numberOfControlBytes, true, AckTimeoutMs, true, PageWriteType,
				data, numberOfDataBytes, true, AckTimeoutMs, ref page);
		}
	}
}
