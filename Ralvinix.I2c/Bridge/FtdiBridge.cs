/*
 * Turns I2C register reads and writes into calls on the FTCI2C layer for one device handle. Every
 * method builds the same command buffer, with the slave address in byte 0 followed by one or two
 * command bytes, most significant first, and passes its length as commandBytes + 1. Reads either
 * pack the returned bytes into a big-endian uint or hand back the raw receive buffer. Writes lay
 * out the data bytes for FTCI2C.Write, or use FTCI2C.WriteByte for a single byte. A command count
 * other than 1 or 2, an unsupported data count on writes, and any nonzero FTCI2C status are all
 * logged and thrown.
 */
using System;
using Ralvinix.I2c.Ftdi;
using Ralvinix.Common;

namespace Ralvinix.I2c.Bridge
{
    public class FtdiBridge
        : I2cBridge
    {
        public FtdiBridge(uint handle)
            : base(handle, true, true)
        {
        }

        /// <summary>
        /// Reads a register value of up to four bytes and returns it as one unsigned number. alt
        /// selects FTCI2C.ReadAlt instead of FTCI2C.Read, with the same arguments.
        /// </summary>
        public override uint Read(byte address, ushort command, byte commandBytes,
            byte dataBytes, bool alt)
        {
            // Byte 0 carries the slave address and the next one or two bytes carry the command, so
            // only the first commandBytes + 1 entries are passed on.
            byte[] cmdString = new byte[256];
            if (commandBytes == 0)
            {
                LogFile.AppendLine("FtdiBridge.Read: no command bytes");
                throw new Exception("FtdiBridge.Read: no command bytes");
            }
            else if (commandBytes == 1)
            {
                cmdString[0] = address;
                cmdString[1] = (byte)command;
            }
            else if (commandBytes == 2)
            {
                cmdString[0] = address;
                // Two-byte commands go most significant byte first, so command 0x0123 becomes 01
                // then 23.
                cmdString[1] = (byte)((command >> 8) & 0xFF);
                cmdString[2] = (byte)(command & 0xFF);
            }
            else
            {
                LogFile.AppendLine("FtdiBridge.Read: too many command bytes");
                throw new Exception("FtdiBridge.Read: too many command bytes");
            }

            uint status = 0;
            // Receive buffer for the driver; only the first dataBytes entries are used below.
            byte[] dataBuf = new byte[65536];

            if (alt)
            { status = FTCI2C.ReadAlt(this.Handle, cmdString, (uint)(commandBytes + 1), dataBuf, dataBytes); }
            else
            { status = FTCI2C.Read(this.Handle, cmdString, (uint)(commandBytes + 1), dataBuf, dataBytes); }

            uint retVal = 0;
            // Packs the received bytes big-endian: for dataBytes 2 and bytes 0x12, 0x34 the loop
            // gives 0x12, then 0x12*256+0x34 = 0x1234. dataBytes 0 leaves the result 0.
            for (int i = 0; i < dataBytes; i++)
            { retVal = 256 * retVal + dataBuf[i]; }

            // Status is checked only after packing, so a failed read throws and the packed value
            // is never returned.
            if (status != 0)
            {
                LogFile.AppendLine("FtdiBridge.Read: status=" + status);
                throw new Exception("FtdiBridge.Read: status=" + status);
            }
            return retVal;
        }

        /// <summary>
        /// i2c string/ byte array read
        /// </summary>
        public override byte[] Read(byte address, byte[] command, byte commandBytes,
            byte dataBytes, bool alt)
        {
            // Same layout as the numeric overload, but the command bytes are copied from the array
            // as given, so command[0] is sent first.
            byte[] cmdString = new byte[256];
            if (commandBytes == 0)
            {
                LogFile.AppendLine("FtdiBridge.Read: no command bytes");
                throw new Exception("FtdiBridge.Read: no command bytes");
            }
            else if (commandBytes == 1)
            {
                cmdString[0] = address;
                cmdString[1] = command[0];
            }
            else if (commandBytes == 2)
            {
                cmdString[0] = address;
                cmdString[1] = command[0];
                cmdString[2] = command[1];
            }
            else
            {
                LogFile.AppendLine("FtdiBridge.Read: too many command bytes");
                throw new Exception("FtdiBridge.Read: too many command bytes");
            }

            uint status = 0;
            byte[] dataBuf = new byte[65536];

            if (alt)
            { status = FTCI2C.ReadAlt(this.Handle, cmdString, (uint)(commandBytes + 1), dataBuf, dataBytes); }
            else
            { status = FTCI2C.Read(this.Handle, cmdString, (uint)(commandBytes + 1), dataBuf, dataBytes); }

            if (status != 0)
            {
                LogFile.AppendLine("FtdiBridge.Read: status=" + status);
                throw new Exception("FtdiBridge.Read: status=" + status);
            }

            // Returns the whole 65536-byte receive buffer rather than a dataBytes-long copy, so
            // callers must take only the first dataBytes bytes themselves.
            return dataBuf;
        }

        /// <summary>
        /// Writes a 1-, 2- or 4-byte value after the address and command, most significant byte
        /// first.
        /// </summary>
        public override void Write(byte address, ushort command, byte commandBytes,
            uint data, byte dataBytes)
        {
            uint status = 0;
            byte[] cmdString = new byte[256];
            if (commandBytes == 0)
            {
                LogFile.AppendLine("FtdiBridge.Write: no command bytes");
                throw new Exception("FtdiBridge.Write: no command bytes");
            }
            else if (commandBytes == 1)
            {
                cmdString[0] = address;
                cmdString[1] = (byte)command;
            }
            else if (commandBytes == 2)
            {
                cmdString[0] = address;
                cmdString[1] = (byte)((command >> 8) & 0xFF);
                cmdString[2] = (byte)(command & 0xFF);
            }
            else
            {
                LogFile.AppendLine("FtdiBridge.Write: too many command bytes");
                throw new Exception("FtdiBridge.Write: too many command bytes");
            }

            if (dataBytes == 1)
            {
                // A single data byte goes through FTCI2C.WriteByte with only the low 8 bits of
                // data, so 0x1234 would send 0x34.
                status = FTCI2C.WriteByte(this.Handle, cmdString, (uint)(commandBytes + 1), (byte)data);
            }
            else if (dataBytes == 2)
            {
                byte[] dataString = new byte[65536];
                // Big-endian layout: data 0xABCD with dataBytes 2 is sent as AB, CD.
                dataString[0] = (byte)((data >> 8) & 0xFF);
                dataString[1] = (byte)(data & 0xFF);
                status = FTCI2C.Write(this.Handle, cmdString, (uint)(commandBytes + 1), dataString, dataBytes);
            }
            else if (dataBytes == 4)
            {
                byte[] dataString = new byte[65536];
                // Data 0x12345678 with dataBytes 4 is sent as 12 34 56 78.
                dataString[0] = (byte)((data >> 24) & 0xFF);
                dataString[1] = (byte)((data >> 16) & 0xFF);
                dataString[2] = (byte)((data >> 8) & 0xFF);
                dataString[3] = (byte)(data & 0xFF);
                status = FTCI2C.Write(this.Handle, cmdString, (uint)(commandBytes + 1), dataString, dataBytes);
            }
            else
            {
                // Data counts such as 0 or 3 end here before anything is sent.
                LogFile.AppendLine("FtdiBridge.Write: invalid number of data bytes");
                throw new Exception("FtdiBridge.Write: invalid number of data bytes");
            }
            if (status != 0)
            {
                LogFile.AppendLine("FtdiBridge.Write: status=" + status);
                throw new Exception("FtdiBridge.Write: status=" + status);
            }
        }

        /// <summary>
        /// Byte-array write of one, two, four or sixteen data bytes, with the command bytes copied
        /// in array order.
        /// </summary>
        public override void Write(byte address, byte[] command, byte commandBytes,
            byte[] data, byte dataBytes)
        {
            uint status = 0;
            byte[] cmdString = new byte[256];
            if (commandBytes == 0)
            {
                LogFile.AppendLine("FtdiBridge.Write: no command bytes");
                throw new Exception("FtdiBridge.Write: no command bytes");
            }
            else if (commandBytes == 1)
            {
                cmdString[0] = address;
                cmdString[1] = command[0];
            }
            else if (commandBytes == 2)
            {
                cmdString[0] = address;
                cmdString[1] = (byte)(command[0] & 0xFF);
                cmdString[2] = (byte)(command[1] & 0xFF);
            }
            else
            {
                LogFile.AppendLine("FtdiBridge.Write: too many command bytes");
                throw new Exception("FtdiBridge.Write: too many command bytes");
            }

            if (dataBytes == 1)
            {
                status = FTCI2C.WriteByte(this.Handle, cmdString, (uint)(commandBytes + 1), data[0]);
            }
            else if (dataBytes == 2)
            {
                byte[] dataString = new byte[65536];
                // Two data bytes are sent in reverse array order: data = {0x12, 0x34} goes out as
                // 34, 12.
                dataString[0] = (byte)(data[1] & 0xFF);
                dataString[1] = (byte)(data[0] & 0xFF);
                status = FTCI2C.Write(this.Handle, cmdString, (uint)(commandBytes + 1), dataString, dataBytes);
            }
            else if (dataBytes == 4)
            {
                byte[] dataString = new byte[65536];
                // Four bytes are also reversed, starting with data[3]; the sixteen-byte case below
                // keeps array order.
                dataString[0] = data[3];
                dataString[1] = data[2];
                dataString[2] = data[1];
                dataString[3] = data[0];
                status = FTCI2C.Write(this.Handle, cmdString, (uint)(commandBytes + 1), dataString, dataBytes);
            }
            else if (dataBytes == 16)
            {
                byte[] dataString = new byte[65536];
                // Copies exactly 16 bytes, so data must hold at least 16 entries.
                for (int i = 0; i < 16; i++)
                { dataString[i] = data[i]; }
                status = FTCI2C.Write(this.Handle, cmdString, (uint)(commandBytes + 1), dataString, dataBytes);
            }
            else
            {
                LogFile.AppendLine("FtdiBridge.Write: invalid number of data bytes");
                throw new Exception("FtdiBridge.Write: invalid number of data bytes");
            }
            // A nonzero driver status is logged and thrown after the transfer, as in the other
            // methods.
            if (status != 0)
            {
                LogFile.AppendLine("FtdiBridge.Write: status=" + status);
                throw new Exception("FtdiBridge.Write: status=" + status);
            }
        }
    }
}
