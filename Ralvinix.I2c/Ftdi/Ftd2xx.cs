using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ralvinix.I2c.Ftdi
{
	///<summary>
	/// Wrapper for FTDI's Ftd2xx.dll which implements the Windows D2XX Driver,
	/// version 1.0.2.0105 Nov-29-2013
	/// </summary>
	public static class Ftd2xx
	{
		private const string Ftd2xxPath = "FTD2XX.dll";

		#region DLL Import

		[DllImport(Ftd2xxPath)]
		private static extern uint FT_CreateDeviceInfoList(out uint numberOfDevices);

		///<summary>
		///Reads an entry from the device information list </summary>
		///<param name = "index"> index of the entry in the device into list whose information is to be returned. </param>
		///<param name = "flags"> see FT2xx Classic programming guide</param>
		///<param name = "type"> see FT2xx Classic programming guide</param>
		///<param name = "id"> see FT2xx Classic programming guide</param>
		///<param name = "locationId"> see FT2xx Classic programming guide</param>
		///<param name = "serialNumber"> see FT2xx Classic programming guide</param>
		///<param name = "description"> see FT2xx Classic programming guide</param>
		///<param name = "ftHandle"> see FT2xx Classic programming guide</param>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_GetDeviceInfoDetail(uint index, out uint flags, out uint type, out uint id, out uint locationId,
			[MarshalAs(UnmanagedType.LPArray)] byte[] serialNumber, [MarshalAs(UnmanagedType.LPArray)] byte[] description, out IntPtr ftHandle);

		///<summary>
		/// Open the device numbered iDevice and return its handle.
		/// </summary>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_Open(int iDevice, out IntPtr ftHandle);

		/// <summary>
		/// OpenExBySerialNumber passes flags = 1.
		/// </summary>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_OpenEx([MarshalAs(UnmanagedType.LPArray)] byte[] serialNumber, uint flags, out IntPtr ftHandle);

		///<summary>
		/// Close an open device.
		/// </summary>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_Close(IntPtr ftHandle);

		/// <summary>
		/// SetTimeouts
		///
		/// The FT_SetTimeouts function sets the read and write timeouts for the
		/// device.  The two device timeouts apply to all functions that read or write
		/// data.
		/// </summary>
		/// <param name="readTimeout"> value to set read timeout value to (in milliseconds) </param>
		/// <param name="writeTimeout"> value to set write timeout value to (in milliseconds) </param>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_SetTimeouts(IntPtr ftHandle, uint readTimeout, uint writeTimeout);

		/// <summary>
		/// Returns the number of bytes in the receive queue
		///
		/// The FT_GetQueueStatus function gets the number of bytes in the device
		/// receive queue. It can be used in polling loops to check for the presence
		/// of data. Note that additional bytes may be received after the call
		/// completes.
		/// </summary>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_GetQueueStatus(IntPtr ftHandle, out uint numberOfBytesInReceiveQueue);

		/// <summary>
		/// Sets the special characters for the device.
		///
		/// This function sets the event and error characters for the device and
		/// enables or disables event and error character insertion into the stream
		/// of data received by the device.
		///
		/// By default event and error character insertion are disabled.
		/// </summary>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_SetChars(IntPtr ftHandle, char eventCharacter, char eventCharacterEnable, char errorCharacter, char errorCharacterEnable);

		///<summary>
		///ResetDevice
		///
		///The FT_ResetDevice function sends a reset command to the device. It does not
		///reset the FT232R USB interface.
		/// </summary>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_ResetDevice(IntPtr ftHandle);

		///<summary>
		///SetUSBParameters
		///
		///The FT_SetUSBParameters function sets the USB transfer buffer sizes for data
		///from the USB host to the USB device and data from the USB device to the USB
		///host.
		///</summary>
		///<param name = "inTransferSize" > USB IN transfer size, multiple of 1024,maximum 65535</param>
		///<param name = "outTransferSize" > USB OUT transfer size, multiple of 64,maximum 65535</param>
		[DllImport(Ftd2xxPath)]
		private static extern uint FT_SetUSBParameters(IntPtr ftHandle, uint inTransferSize, uint outTransferSize);

		#endregion DLL Import

		///<summary>
		///CreateDeviceInfoList
		///
		///The FT_CreateDeviceInfoList function builds a device information list and
		///returns the number of D2XX devices connected to the system. The list
		///contains information about both unopen and open devices.
		///</summary>
		///<param name = "numberOfDevices" > the number of devices connected</param>
		public static uint CreateDeviceInfoList(out uint numberOfDevices)
		{
			return FT_CreateDeviceInfoList(out numberOfDevices);
		}

		///<summary>
		///GetDeviceInfoDetail
		///
		///The FT_GetDeviceInfoDetail function returns an entry from the device information list.
		///</summary>
		///<param name = "index" > index of the entry in the device into list whose information is to be returned. </param>
		///<param name = "flags" > see FT2xx Classic programming guide</param>
		///<param name = "type" > see FT2xx Classic programming guide</param>
		///<param name = "id" > see FT2xx Classic programming guide</param>
		///<param name = "locationId" > see FT2xx Classic programming guide</param>
		///<param name = "serialNumber" > see FT2xx Classic programming guide</param>
		///<param name = "description" > see FT2xx Classic programming guide</param>
		///<param name = "ftHandle" > see FT2xx Classic programming guide</param>
		public static uint GetDeviceInfoDetail(uint index, out uint flags, out uint type, out uint id, out uint locationId,
			out string serialNumber, out string description, out uint ftHandle)
		{
			// The native call gets no buffer length, so these sizes bound what it may write. The
			// buffers start zeroed so any unused tail decodes as NUL.
			byte[] serialBuffer = new byte[16];
			byte[] descBuffer = new byte[64];

			for (int i = 0; i < 16; i++)
			{
				serialBuffer[i] = 0;
			}
			for (int i = 0; i < 64; i++)
			{
				descBuffer[i] = 0;
			}
			IntPtr handle;
			uint status = FT_GetDeviceInfoDetail(index, out flags, out type, out id, out locationId, serialBuffer, descBuffer, out handle);
			ftHandle = (uint)handle; // FtdiConnections tells new devices (0) from opened ones

			// Trim drops only leading and trailing NULs. The IndexOf cut below then drops anything
			// after an inner NUL, e.g. "AB\0xy\0\0" becomes "AB\0xy" and then "AB".
			serialNumber = Encoding.ASCII.GetString(serialBuffer).Trim('\0');
			description = Encoding.ASCII.GetString(descBuffer).Trim('\0');

			int serialEnd = serialNumber.IndexOf('\0');
			if (serialEnd >= 0)
				serialNumber = serialNumber.Substring(0, serialEnd);
			int descEnd = description.IndexOf('\0');
			if (descEnd >= 0)
				description = description.Substring(0, descEnd);

			return status;
		}

		///<summary>
		/// Open the device numbered iDevice and return its handle.
		/// </summary>
		public static uint Open(int iDevice, out IntPtr ftHandle)
		{
			return FT_Open(iDevice, out ftHandle);
		}

		public static uint OpenExBySerialNumber(string serialNumber, out IntPtr ftHandle)
		{
			byte[] buffer = new byte[16];
			// This replaces the 16-byte array, so the buffer passed is the serial length plus one
			// terminator byte.
			buffer = Encoding.ASCII.GetBytes(serialNumber + "\0");
			return FT_OpenEx(buffer, 1 /*FT_OPEN_BY_SERIAL_NUMBER*/, out ftHandle);
		}

		public static uint Close(IntPtr ftHandle)
		{
			return FT_Close(ftHandle);
		}

		public static uint SetTimeouts(IntPtr ftHandle, uint readTimeout, uint writeTimeout)
		{
			return FT_SetTimeouts(ftHandle, readTimeout, writeTimeout);
		}

		public static uint GetQueueStatus(IntPtr ftHandle, out uint numberOfBytesInReceiveQueue)
		{
			return FT_GetQueueStatus(ftHandle, out numberOfBytesInReceiveQueue);
		}

		/// <summary>
		/// Sets the special characters for the device.
		///
		/// This function sets the event and error characters for the device and
		/// enables or disables event and error character insertion into the stream
		/// of data received by the device.
		///
		/// By default event and error character insertion are disabled.
		/// </summary>
		public static uint SetChars(IntPtr ftHandle, char eventCharacter, bool eventCharacterEnable, char errorCharacter, bool errorCharacterEnable)
		{
			// The bool flags go to native code as char values 1 or 0.
			return FT_SetChars(ftHandle, eventCharacter, eventCharacterEnable ? (char)1 : (char)0, errorCharacter, errorCharacterEnable ? (char)1 : (char)0);
		}

		public static uint Reset(IntPtr ftHandle)
		{
			return FT_ResetDevice(ftHandle);
		}

		///<summary>
		/// Provides a way for the application to change the in and out transfer size.
		/// </summary>
		public static uint SetUsbParameters(IntPtr ftHandle, uint inTransferSize, uint outTransferSize)
		{
			// The size limits are given on FT_SetUSBParameters above.
			return FT_SetUSBParameters(ftHandle, inTransferSize, outTransferSize);
		}
	}
}
