/*
 * Wraps System.IO.Ports.SerialPort with a fixed 8-N-1, no-handshake setup and opens the port as
 * soon as an instance is built. Text queries flush pending input, write a command, then read up to
 * a carriage return. They turn any failure into a marker value (empty string, Int32.MinValue, NaN
 * or 0) instead of throwing, while the byte-level methods let exceptions reach the caller. A
 * shared lock serializes opening, closing, baud changes and each whole query exchange. The inner
 * port field doubles as the open flag, with null meaning closed.
 */
using System;

namespace Ralvinix.Rs232
{
    public class SerialPort
    {
        /// <summary>
        /// Open creates this and Close disposes it and sets it back to null, so the null checks in
        /// the other methods read as "port not open".
        /// </summary>
        private System.IO.Ports.SerialPort serialPort;
        private string portName = string.Empty;
        private int baud;
        private string prompt = string.Empty;
        private bool echo;
        /// <summary>
        /// Held across each query's flush, write and read so that two threads querying at once
        /// cannot take each other's reply off the wire.
        /// </summary>
        private object locker = new object();

        public SerialPort(string portName, int baud,
             string prompt, bool echo)
        {
            this.portName = portName;
            this.baud = baud;
            this.prompt = prompt;
            this.echo = echo;
            // Opening here claims the port at construction time, so a missing or busy port makes
            // the constructor throw from the System.IO.Ports Open call.
            Open();
           
        }
        public SerialPort(string portName, int baud) : 
            this(portName, baud, string.Empty, false)
        {
        }

        /// <summary>
        /// Returns the port name.
        /// </summary>
        public string PortName
        {
            get { return portName; }
        }

        /// <summary>
        /// Gets or sets write time out in millisecond.
        /// </summary>
        public int WriteTimeout 
        { 
            get
            {
                return serialPort.WriteTimeout;
            }
            set
            {
                serialPort.WriteTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets read time out in millisecond.
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                return serialPort.ReadTimeout;
            }
            set
            {
                serialPort.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Returns an array of port names.
        /// </summary>
        public static string[] GetPortNames()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        /// <summary>
        /// Opens port.
        /// </summary>
        public void Open()
        {
            // A second Open while the port is already open does nothing and keeps the existing
            // port and settings.
            if (serialPort != null)  // already open
            {
                return;
            }
            lock (locker)
            {
                // This cmd will work for both open and closed ports.
                serialPort = new System.IO.Ports.SerialPort();

                // Order matters!
                serialPort.PortName = portName;
                serialPort.BaudRate = baud;
                serialPort.DataBits = 8;
                serialPort.Parity = System.IO.Ports.Parity.None;
                serialPort.StopBits = System.IO.Ports.StopBits.One;
                serialPort.Handshake = System.IO.Ports.Handshake.None;
                // These 300 ms defaults apply until a caller overrides them through the
                // WriteTimeout and ReadTimeout properties; ModeMaster, for example, sets 30 ms.
                serialPort.ReadTimeout = 300;
                serialPort.WriteTimeout = 300;

                serialPort.Open();
                // Discarding both buffers right after opening drops bytes left in the driver, so
                // the first query starts from an empty input queue.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();

                // The base stream's finalizer stays suppressed while the port is open and is
                // re-registered in Close just before the port is closed and disposed.
                System.GC.SuppressFinalize(serialPort.BaseStream);
            }
        }

        /// <summary>
        /// Closes port.
        /// </summary>
        public void Close()
        {
            if (serialPort == null)  // already close
            {
                return;
            }
            try
            {
                lock (locker)
                {
                    System.GC.ReRegisterForFinalize(serialPort.BaseStream);
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                    // The port is disposed and nulled, so a later Open builds a fresh object from
                    // the stored name and baud.
                    serialPort.Dispose();
                    serialPort = null;
                }
            }
            catch (Exception e)
            {
                // Errors while closing are printed and swallowed, so Close does not throw to its
                // caller.
                Console.WriteLine(e.StackTrace);
            }
        }

        public void SetBaud(int baud)
        {
            if (serialPort == null)
            {
                throw new Exception("SerialPort.SetBaud: port not open");
            }
            lock (locker)
            {
                // The driver port is reopened around the change and both buffers are discarded, so
                // bytes received at the old rate are lost. The stored baud field is not updated,
                // so a later Close and Open returns to the constructor's rate.
                serialPort.Close();
                serialPort.BaudRate = baud;
                serialPort.Open();
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
            }
        }

        public void FlushInputQueue()
        {
            if (serialPort == null)
            {
                throw new Exception("SerialPort.FlushInputQueue: port not open");
            }
            serialPort.DiscardInBuffer();
        }

        /// <summary>
        /// Waits read buffer to have the expected number of bytes,
        /// until time out.
        /// </summary>
        public void WaitInputQueue(int bytesExpected)
        {
            if (serialPort == null)
            {
                throw new Exception("SerialPort.WaitInputQueue: port not open");
            }
            // Busy-polls without sleeping until at least bytesExpected bytes are buffered. The
            // deadline is ReadTimeout, so with 300 ms it throws once more than 300 ms have
            // elapsed. The int subtraction of TickCount values stays correct across its
            // wraparound.
            int tStart = Environment.TickCount;
            int elapsed;
            do
            {
                if (serialPort.BytesToRead >= bytesExpected)
                {
                    return;
                }
                elapsed = Environment.TickCount - tStart;
            } while (elapsed <= serialPort.ReadTimeout);
            throw new Exception("SerialPort.WaitRead timeout");
        }

        /// <summary>
        /// Waits write buffer to be empty, until time out.
        /// </summary>
        public void WaitOutputQueue()
        {
            if (serialPort == null)
            {
                throw new Exception("SerialPort.WaitOutputQueue: port not open");
            }
            // Uses the same polling as WaitInputQueue, but waits for the write buffer to drain,
            // bounded by WriteTimeout.
            int tStart = Environment.TickCount;
            int elapsed;
            do
            {
                if (serialPort.BytesToWrite == 0)
                {
                    return;
                }
                elapsed = Environment.TickCount - tStart;
            } while (elapsed <= serialPort.WriteTimeout);
            throw new Exception("SerialPort.WaitOutputQueue: timeout");
        }

        /// <summary>
        /// Sends the text unchanged and without the lock, so callers must include the line ending
        /// themselves, such as "\r" or "\r\n".
        /// </summary>
        public void Write(string command)
        {
            serialPort.Write(command);
        }

        public string Read()
        {
            // Blocks until a carriage return arrives or ReadTimeout expires. The "\r" is consumed
            // but not returned, and a "\n" that follows it stays buffered until the next flush.
            return serialPort.ReadTo("\r");
        }

        public string QueryString(string command)
        {
            string s;
            lock (locker)
            {
                try
                {
                    // Flushing first drops stale bytes, such as a "\n" left after the previous
                    // reply, so the read returns this command's answer.
                    FlushInputQueue();
                    Write(command);
                    s = (Read()).Trim();
                }
                catch
                {
                    // Any failure, a timeout included, gives an empty string, which
                    // ModeMaster.Query reports as no response.
                    s = string.Empty;
                }
            }
            return s;
        }

        public int QueryInteger(string command)
        {
            string s;
            int i;
            lock (locker)
            {
                try
                {
                    FlushInputQueue();
                    Write(command);
                    s = Read();
                    i = int.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    // Int32.MinValue marks a failed or unparsable reply, so a device really
                    // answering that value looks like an error.
                    i = Int32.MinValue;
                }
            }
            return i;
        }

        public double QueryDouble(string command)
        {
            string s;
            double d;
            lock (locker)
            {
                try
                {
                    FlushInputQueue();
                    Write(command);
                    s = Read();
                    d = double.Parse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    // NaN marks a timeout or a reply that is not a number; PowerMax getters pass
                    // it straight back to their callers.
                    d = Double.NaN;
                }
            }
            return d;
        }

        public uint QueryHex(string command)
        {
            string s;
            uint i;
            lock (locker)
            {
                try
                {
                    FlushInputQueue();
                    Write(command);
                    s = Read();
                    // The prefix is stripped because the HexNumber style rejects it; for example
                    // "0x1F" becomes "1F", which parses to 31.
                    if (s.StartsWith("0x") || s.StartsWith("0X"))
                    {
                        s = s.Substring(2);
                    }
                    i = 0;
                    // A reply that does not parse leaves i at 0, so 0 also means failure.
                    uint.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out i);
                }
                catch
                {
                    i = 0;
                }
            }
            return i;
        }


        #region Used by SerialPortManager

        /// <summary>
        /// Writes an array of bytes.
        /// The count of bytes is specified by bytesToWrite.
        /// Throws exception directly to the caller if anything goes wrong.
        /// </summary>
        public void Write(byte[] writeArray, int bytesToWrite)
        {
            // Unlike the text path, this flushes input itself before writing and then blocks until
            // the output drains, throwing on timeout.
            FlushInputQueue();
            serialPort.Write(writeArray, 0, bytesToWrite);
            WaitOutputQueue();
        }

        /// <summary>
        /// Read.
        /// Throws exception directly to the caller if anything goes wrong.
        /// </summary>
        public byte[] Read(int bytesToRead)
        {
            byte[] readArray = new byte[bytesToRead];
            // A zero length returns an empty array without touching the port.
            if (bytesToRead != 0)
            {
                WaitInputQueue(bytesToRead);
                serialPort.Read(readArray, 0, bytesToRead);
            }
            return readArray;
        }

        public byte[] QueryBytes(byte[] command, int commandLength, int responseLength)
        {
            byte[] response;
            lock (locker)
            {
                // The lock spans both the write and the read so the bytes returned answer this
                // command; any timeout exception propagates.
                Write(command, commandLength);
                response = Read(responseLength);
            }
            return response;
        }
        #endregion
    }
}
