/*
 * Drives I2C transfers through a serial text protocol on the port that SerialPortManager keeps for
 * the handle. The numeric Write and the alt path of the numeric Read each build one command
 * string, made of /XS, hex bytes each prefixed by ~, and a closing P plus carriage return, and
 * send it through ReadString. The non-alt Read goes through the IPortBridge helpers
 * SetDestinationAddress, MasterTransmit and MasterRead instead. Replies are stripped of protocol
 * markers and parsed as one hexadecimal number.
 */
using System;
using Ralvinix.I2c.Ftdi;
using Ralvinix.Rs232;
using Ralvinix.I2c;
using Ralvinix.I2c.Bridge;
using Ralvinix.Common;

namespace Ralvinix.I2c.Bridge
{
    public class IPortAFMBridge
        : IPortBridge
    {
        public IPortAFMBridge(uint handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Returns the slave's reply as an unsigned number; commandBytes must be 1 or 2 on both
        /// paths.
        /// </summary>
        public override uint Read(byte address, ushort command, byte commandBytes, byte dataBytes, bool alt)
        {
            uint retVal;
            string cmd = String.Empty;

            if (alt)
            {
                // The address goes out with its low bit set for a read, so 0xA0 becomes A1. With
                // command 0x0010 over two bytes and dataBytes 2, the finished string is
                // /XS~A1~00~10RRP followed by a carriage return.
                cmd = String.Format("/XS~{0:X2}", (byte)(address | 1));
                if (commandBytes == 1)
                {
                    cmd += String.Format("~{0:X2}", (byte)(command & 0xFF));
                }
                else if (commandBytes == 2)
                {
                    cmd += String.Format("~{0:X2}", (byte)((command >> 8) & 0xFF));
                    cmd += String.Format("~{0:X2}", (byte)(command & 0xFF));
                }
                else
                {
                    LogFile.AppendLine("IPortAfmBridge.Read: invalid number of command bytes");
                    throw new Exception("IPortAfmBridge.Read: invalid number of command bytes");
                }

                // One R is appended per expected data byte.
                for (int i = 0; i < dataBytes; i++)
                { cmd += String.Format("R"); }
                cmd += "P\r";

                // Send the command
                string reply = SerialPortManager.Instance(this.Handle).ReadString(cmd);

                // Everything but the hex digits is removed before parsing, so the data bytes run
                // together with the first byte most significant: 12 and 34 give 0x1234.
                reply = reply.Replace("/XCC", String.Empty);
                reply = reply.TrimStart('A', 'N'); // A = ACK, N = NAK before the data bytes - workaround for bad I2C commands - see issue 178
                reply = reply.Replace("~", String.Empty);
                reply = reply.Replace("*", String.Empty);
                reply = reply.Trim();
                retVal = Convert.ToUInt32(reply, 16);
            }
            else
            {
                // Set slave address (for write)
                this.SetDestinationAddress((byte)(address & 0xFE));

               // Only the ~XX command bytes are built here; the address was already set separately
               // with its low bit cleared.
               string s = String.Empty;
                if (commandBytes == 1)
                {
                    s += String.Format("~{0:X2}", (byte)(command & 0xFF));
                }
                else if (commandBytes == 2)
                {
                    s += String.Format("~{0:X2}", (byte)((command >> 8) & 0xFF));
                    s += String.Format("~{0:X2}", (byte)(command & 0xFF));
                }
                else
                {
                    LogFile.AppendLine("IPortAfmBridge.Read: invalid number of command bytes");
                    throw new Exception("IPortAfmBridge.Read: invalid number of command bytes");
                }

                this.MasterTransmit(s);
                s = this.MasterRead(dataBytes);

                // The read reply has /MRC and the ~ separators removed, then is parsed as hex like
                // the alt path.
                s = s.Replace("/MRC", String.Empty);
                s = s.Replace("~", String.Empty);
                s = s.Trim();
                retVal = Convert.ToUInt32(s, 16);
            }
            return retVal;
        }

        /* i2c write */
        public override void Write(byte address, ushort command, byte commandBytes, uint data, byte dataBytes)
        {
            // The address is sent with its low bit cleared. For address 0xA0, one command byte
            // 0x05 and data 0x1234 over two bytes, the string is /XS~A0~05~12~34P plus a carriage
            // return.
            String s = String.Format("/XS~{0:X2}", (byte)(address & 0xFE));


            if (commandBytes == 1)
            {
                s += String.Format("~{0:X2}", (byte)(command & 0xFF));
            }
            else if (commandBytes == 2)
            {
                s += String.Format("~{0:X2}", (byte)((command >> 8) & 0xFF));
                s += String.Format("~{0:X2}", (byte)(command & 0xFF));
            }
            else
            {
                LogFile.AppendLine("IPortAfmBridge.Write: invalid number of command bytes");
                throw new Exception("IPortAfmBridge.Write: invalid number of command bytes");
            }

            // Data bytes follow the command, most significant first; any count other than 1, 2 or
            // 4 throws before anything is sent.
            if (dataBytes == 1)
            {
                s += String.Format("~{0:X2}", (byte)(data & 0xFF));
            }
            else if (dataBytes == 2)
            {
                s += String.Format("~{0:X2}", (byte)((data >> 8) & 0xFF));
                s += String.Format("~{0:X2}", (byte)(data & 0xFF));
            }
            else if (dataBytes == 4)
            {
                s += String.Format("~{0:X2}", (byte)((data >> 24) & 0xFF));
                s += String.Format("~{0:X2}", (byte)((data >> 16) & 0xFF));
                s += String.Format("~{0:X2}", (byte)((data >> 8) & 0xFF));
                s += String.Format("~{0:X2}", (byte)(data & 0xFF));
            }
            else
            {
                LogFile.AppendLine("IPortAfmBridge.Write: invalid number of data bytes");
                throw new Exception("IPortAfmBridge.Write: invalid number of data bytes");
            }

            // P and a carriage return close the command string.
            s += String.Format("P\r");

            // Send the command
            SerialPortManager.Instance(this.Handle).ReadString(s);
        }

        // arrays of command/data not yet implemented
        public override byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes, bool alt)
        {
            return null;
        }
        public override void Write(byte address, byte[] command, byte commandBytes, byte[] data, byte dataBytes)
        { }
    }
}
