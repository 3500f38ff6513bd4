/*
 * Drives an I2C adapter over a serial port with short text commands that end in a carriage return.
 * The constructor brings the link to a known state. Subclasses must still supply the four Read and
 * Write overrides, building transfers from SetDestinationAddress, MasterTransmit and MasterRead.
 * Every call goes through SerialPortManager.Instance(Handle), so all methods share the port opened
 * in the constructor. Replies are scanned for error markers that become exceptions, and unlisted
 * baud or clock values are ignored.
 */
#region Using directives

using System;
using Ralvinix.Common;
using Ralvinix.Rs232;

#endregion Using directives

namespace Ralvinix.I2c.Bridge
{
    public abstract class IPortBridge : I2cBridge
    {
        // Static constants

        private const int RS232Baud = 19200;

        /// <summary>
        /// SetI2CClock maps 100000 to the "/K2\r" command; a value outside its four cases would
        /// send nothing.
        /// </summary>
        private const int I2CBaud = 100000;

        /// <summary>
        /// The port number becomes the bridge handle. The port is closed before it is reopened at
        /// RS232Baud, echo is turned off and the connection opened before the final resets, and the
        /// clock is set last.
        /// </summary>
        public IPortBridge(uint port) : base(port, false, false)
        {
            SerialPortManager.Instance(Handle).Close();
            SerialPortManager.Instance(Handle).Open(RS232Baud, "*", false);
            Reset();
            DisableEcho();
            OpenConnection();
            Reset();   // necessary, don't remove
            Reset();   // necessary, don't remove
            SetI2CClock(I2CBaud);
        }

        public void SetRS232Baud(int baud)
        {
            Console.WriteLine("baud=" + baud);
            // Only 19200, 57600 and 115200 are handled. Each sends its /B command at the current
            // rate before SetBaud changes the local port. Any other value is logged and nothing
            // else happens.
            switch (baud)
            {
                case 19200:
                    SerialPortManager.Instance(Handle).WriteString("/B0\r");
                    SerialPortManager.Instance(Handle).SetBaud(baud);
                    break;
                case 57600:
                    SerialPortManager.Instance(Handle).WriteString("/B1\r");
                    SerialPortManager.Instance(Handle).SetBaud(baud);
                    break;
                case 115200:
                    SerialPortManager.Instance(Handle).WriteString("/B2\r");
                    SerialPortManager.Instance(Handle).SetBaud(baud);
                    break;
            }
        }

        protected void DisableEcho()
        {
            // ReadString is used rather than WriteString, so the adapter's reply is taken off the
            // port, but it is not checked.
            SerialPortManager.Instance(Handle).ReadString("/E0\r");
        }

        protected void OpenConnection()
        {
            SerialPortManager.Instance(Handle).ReadString("/O\r");
        }

        protected void CloseConnection()
        {
            SerialPortManager.Instance(Handle).ReadString("/C\r");
        }

        protected void Reset()
        {
            // The input queue is flushed after the three carriage returns, so anything sent back
            // for them is not read as the reply to the next command.
            SerialPortManager.Instance(Handle).WriteString("\r\r\r");
            SerialPortManager.Instance(Handle).FlushInputQueue();
        }

        protected void SetI2CClock(Int32 hertz)
        {
            Console.WriteLine("I2C clock=" + hertz + "Hz");
            // Only the four listed rates, from 23000 to 400000 Hz, send a command; any other value
            // is logged and the clock is left as it was.
            switch (hertz)
            {
                case 23000:
                    SerialPortManager.Instance(Handle).WriteString("/K0\r");
                    break;
                case 86000:
                    SerialPortManager.Instance(Handle).WriteString("/K1\r");
                    break;
                case 100000:
                    SerialPortManager.Instance(Handle).WriteString("/K2\r");
                    break;
                case 400000:
                    SerialPortManager.Instance(Handle).WriteString("/K3\r");
                    break;
            }
        }

        protected void SetDestinationAddress(byte address)
        {
            // The address is sent as two upper-case hex digits, so 0x48 becomes "/D48\r" and 5
            // becomes "/D05\r".
            string text = string.Format("/D{0:X2}\r", address);
            string reply = SerialPortManager.Instance(Handle).ReadString(text);

            // Only this one marker is checked; any other reply is accepted silently.
            if (reply.Contains("/I89"))
            {
                throw new Exception("IPortAI Destination Address: invalid command argument");
            }
        }

        protected string MasterTransmit(string text)
        {
            // text is inserted unchanged, so the caller must already have formatted the bytes in
            // the form the adapter expects.
            string message = string.Format("/T{0}\r", text);
            var reply = SerialPortManager.Instance(Handle).ReadString(message);

            // Markers are tested in order and the first one found throws; a reply with none of
            // them is returned unchanged for the caller to parse.
            if (reply.Contains("/SNA"))
            {
                throw new Exception("IPort Master Transmit: slave not acknowledging");
            }
            else if (reply.Contains("/I81"))
            {
                throw new Exception("IPort Master Transmit: iPort is busy, command ignored");
            }
            else if (reply.Contains("/I83"))
            {
                throw new Exception("IPort Master Transmit: I2C arbitration loss");
            }
            else if (reply.Contains("/I88"))
            {
                throw new Exception("IPort Master Transmit: iPort connection not opened");
            }

            return reply;
        }

        protected string MasterRead(int numberOfBytes)
        {
            // The count is written in decimal, so 2 becomes "/R2\r" and 16 becomes "/R16\r".
            string text = string.Format("/R{0}\r", numberOfBytes);
            string reply = SerialPortManager.Instance(Handle).ReadString(text);

            // The same checks as MasterTransmit apply, plus the invalid-argument marker, since the
            // byte count is an argument the adapter can refuse.
            if (reply.Contains("/SNA"))
            {
                throw new Exception("IPort Master Read: slave not acknowledging");
            }
            else if (reply.Contains("/I81"))
            {
                throw new Exception("IPort Master Read: iPort is busy, command ignored");
            }
            else if (reply.Contains("/I83"))
            {
                throw new Exception("IPort Master Read: I2C arbitration loss");
            }
            else if (reply.Contains("/I88"))
            {
                throw new Exception("IPort Master Read: iPort connection not opened");
            }
            else if (reply.Contains("/I89"))
            {
                throw new Exception("IPort Master Read: invalid command argument");
            }

            return reply;
        }
    }
}
