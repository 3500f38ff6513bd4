/*
 * Reads and writes the port, polarity-inversion and direction registers of a 16-bit expander that
 * is split into two 8-bit ports. Each static accessor picks the register command for port 0 or
 * port 1, throws for any other port, and passes that command to Write or Read. Write and Read send
 * it through the bridge that I2cBridges returns for the handle, using one command byte and one
 * data byte. Instance methods call the same static accessors with the Handle and Address kept by
 * the base class, so both call styles reach the bus the same way.
 */
using System;

namespace Ralvinix.I2c.Device
{
	///<summary>
	/// NXP PCA9555 16-bit GPIO expander
	/// </summary>
	public class PCA9555 : I2cBase
	{
		#region STATIC MEMBERS

		/// <summary>
		/// Registers come in pairs: port 0 uses the even command and port 1 the next odd one, for
		/// example 0x06 and 0x07 for direction.
		/// </summary>
		private const byte CmdReadPort0 = 0x00;
		private const byte CmdReadPort1 = 0x01;
		private const byte CmdWritePort0 = 0x02;
		private const byte CmdWritePort1 = 0x03;
		private const byte CmdInvPort0 = 0x04;
		private const byte CmdInvPort1 = 0x05;
		private const byte CmdDirPort0 = 0x06;
		private const byte CmdDirPort1 = 0x07;

		/// <summary>
		/// Every transfer carries one command byte and one data byte, so each call touches a single
		/// 8-bit port; a 16-bit value takes two calls, as PCA9555Word does.
		/// </summary>
		private const byte CmdNumBytes = 1;
		private const byte DataNumBytes = 1;

		#endregion Static Members

		/// <summary>
		/// Constructor primarily for "instance" calls
		/// </summary>
		/// <param name="i2cAddr"></param>
		public PCA9555(uint handle, byte i2cAddr)
			: base(handle, i2cAddr)
		{
		}

		/// <summary>
		/// STATIC METHOD to write the Output Port data
		/// </summary>
		/// <param name="i2cAddr"></param>
		static public void WritePort(uint handle, byte i2cAddr, byte port, byte value)
		{
			// Only ports 0 and 1 exist; any other value throws before anything is sent to the bus.
			if (port == 0)
			{
				Write(handle, i2cAddr, CmdWritePort0, value);
			}

			else if (port == 1)
			{
				Write(handle, i2cAddr, CmdWritePort1, value);
			}

			else
			{
				throw new Exception("PCA9555.WritePort: invalid port " + port);
			}
		}

		/// <summary>
		/// STATIC METHOD to read the actual pin logic levels of a port.
		/// </summary>
		/// <param name="i2cAddr"></param>
		/// <returns>value of port</returns>
		static public byte ReadPort(uint handle, byte i2cAddr, byte port)
		{
			if (port == 0)
			{
				return Read(handle, i2cAddr, CmdReadPort0);
			}

			if (port == 1)
			{
				return Read(handle, i2cAddr, CmdReadPort1);
			}

			throw new Exception("PCA9555.ReadPort: invalid port " + port);
		}

		/// <summary>
		/// STATIC METHOD to write the polarity inversion of a port
		/// </summary>
		/// <param name="i2cAddr"></param>
		static public void WriteInv(uint handle, byte i2cAddr, byte port, byte inv)
		{
			if (port == 0)
			{
				Write(handle, i2cAddr, CmdInvPort0, inv);
			}

			else if (port == 1)
			{
				Write(handle, i2cAddr, CmdInvPort1, inv);
			}

			else
			{
				throw new Exception("PCA9555.WriteInv: invalid port " + port);
			}
		}

		static public byte ReadInv(uint handle, byte i2cAddr, byte port)
		{
			if (port == 0)
			{
				return Read(handle, i2cAddr, CmdInvPort0);
			}
			if (port == 1)
			{
				return Read(handle, i2cAddr, CmdInvPort1);
			}
			throw new Exception("PCA9555.WriteInv: invalid port " + port);
		}

		static public void WriteDir(uint handle, byte i2cAddr, byte port, byte dir)
		{
			if (port == 0)
			{
				Write(handle, i2cAddr, CmdDirPort0, dir);
			}

			else if (port == 1)
			{
				Write(handle, i2cAddr, CmdDirPort1, dir);
			}

			else
			{
				throw new Exception("PCA9555.WriteDir: invalid port " + port);
			}
		}

		static public byte ReadDir(uint handle, byte i2cAddr, byte port)
		{
			if (port == 0)
			{
				return Read(handle, i2cAddr, CmdDirPort0);
			}

			if (port == 1)
			{
				return Read(handle, i2cAddr, CmdDirPort1);
			}

			throw new Exception("PCA9555.ReadDir: invalid port " + port);
		}
		///<summary>
		/// Write data to the device
		///</summary>
		static public void Write(uint handle, byte i2cAddr, byte cmd, byte data)
		{
			I2cBridges.Instance(handle).Write(i2cAddr, cmd, CmdNumBytes, data, DataNumBytes);
		}

		///<summary>
		/// Read data from the device
		///</summary>
		static public byte Read(uint handle, byte i2cAddr, byte cmd)
		{
			// The cast keeps the low 8 bits of the bridge result, which holds the single data byte
			// requested.
			return (byte)I2cBridges.Instance(handle).Read(i2cAddr, cmd, CmdNumBytes, DataNumBytes);
		}

		#region INSTANCE METHODS

		/// <summary>
		/// Instance wrappers supply the Handle and Address of this object to the static methods
		/// above.
		/// </summary>
		public void WritePort(byte port, byte value)
		{
			WritePort(Handle, Address, port, value);
		}

		public byte ReadPort(byte port)
		{
			return ReadPort(Handle, Address, port);
		}

		public void WriteInv(byte port, byte inv)
		{
			WriteInv(Handle, Address, port, inv);
		}

		public byte ReadInv(byte port)
		{
			return ReadInv(Handle, Address, port);
		}

		public void WriteDir(byte port, byte dir)
		{
			WriteDir(Handle, Address, port, dir);
		}

		public byte ReadDir(byte port)
		{
			return ReadDir(Handle, Address, port);
		}

		#endregion Instance methods
	}
}
