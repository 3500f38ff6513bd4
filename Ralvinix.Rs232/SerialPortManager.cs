/*
 * Keeps one manager per COM port number in a static dictionary, so every Instance call with the
 * same number returns the same object. A client gets the object from Instance and calls Open,
 * which builds a SerialPort named "COM" plus the number. After that, the string and byte methods
 * forward to that SerialPort and echo the traffic to the console. Before Open, every method does
 * nothing or returns an empty string or null.
 */
using System;
using System.Collections.Generic;

namespace Ralvinix.Rs232
{
    /// <summary>
    /// SerialPortManager class.
    /// </summary>
    public sealed class SerialPortManager
    {
        /// <summary>
        /// Dictionary.
        /// Key: port number, i.e. 1, 2, 3, ...
        /// Value: SerialPortManager instance.
        /// </summary>
        static Dictionary<uint, SerialPortManager> dict = 
            new Dictionary<uint, SerialPortManager>();

        /// <summary>
        /// COM port number.
        /// </summary>
        uint port;

        /// <summary>
        /// SerialPort instance.
        /// </summary>
        SerialPort serialPort;

        /// <summary>
        /// Private constructor.
        /// </summary>
        private SerialPortManager()
        {
        }

        /// <summary>
        /// This is the only entry point for a client,
        /// after which the client can call instance methods.
        /// </summary>
        public static SerialPortManager Instance(uint port)
        {
            SerialPortManager spm;
            // The first request for a number creates and stores a manager and later requests reuse
            // it; for example, two calls to Instance(3) return one object for COM3.
            if (dict.ContainsKey(port))
            {
                spm = dict[port];
            }
            else
            {
                spm = new SerialPortManager();
                dict.Add(port, spm);
                spm.port = port;
            }
            return spm;
        }

        public void Open(Int32 baud, string prompt, bool echo)
        {
            // For example, port 3 gives "COM3". The SerialPort constructor opens the port
            // immediately, so an unavailable port throws here.
            serialPort = new SerialPort("COM" + port, baud, prompt, echo);
        }

        public void Open(Int32 baud)
        {
            Open(baud, string.Empty, false);
        }

        public void Close()
        {
            if (serialPort == null)
            {
                return;
            }
            // The reference is kept after closing, so a later SetBaud reaches SerialPort.SetBaud,
            // which throws "port not open".
            serialPort.Close();
        }

        public void SetBaud(Int32 baud)
        {
            if (serialPort == null)
            {
                return;
            }
            serialPort.SetBaud(baud);
        }

        public void WriteString(string cmd)
        {
            Console.WriteLine("WriteString");
            if (serialPort == null)
            {
                return;
            }
            serialPort.Write(cmd);
        }

        public string ReadString(string cmd)
        {
            Console.WriteLine("ReadString");
            if (serialPort == null)
            {
                return string.Empty;
            }
            // Writes and then reads up to "\r" without flushing first or taking the lock, unlike
            // SerialPort.QueryString, and a read timeout throws to the caller.
            serialPort.Write(cmd);
            return serialPort.Read();
        }

        public void FlushInputQueue()
        {
            if (serialPort == null)
            {
                return;
            }
            serialPort.FlushInputQueue();
        }

        public void WriteBytes(byte[] commandBytes, int commandLength)
        {
            Console.WriteLine("WriteBytes");
            if (serialPort == null)
            {
                return;
            }
            // The write flushes input and waits for the output to drain before the hex dump
            // prints; for example, bytes 0x01 and 0x03 print as "> 01 03".
            serialPort.Write(commandBytes, commandLength);
            Console.Write(">");
            for (int i = 0; i < commandLength; i++)
            {
                Console.Write(" " + commandBytes[i].ToString("X2"));
            }
            Console.WriteLine();
        }

        public byte[] ReadBytes(byte[] commandBytes, int commandLength, int responseLength)
        {
            Console.WriteLine("ReadBytes");
            if (serialPort == null)
            {
                return null;
            }
            serialPort.Write(commandBytes, commandLength);
            // SerialPort.Read returns exactly responseLength bytes, so the response dump below
            // stays in bounds, and a zero length prints just "<".
            byte[] responseBytes = serialPort.Read(responseLength);
            Console.Write(">");
            for (int i = 0; i < commandLength; i++)
            {
                Console.Write(" " + commandBytes[i].ToString("X2"));
            }
            Console.WriteLine();
            Console.Write("<");
            for (int i = 0; i < responseLength; i++)
            {
                Console.Write(" " + responseBytes[i].ToString("X2"));
            }
            Console.WriteLine();
            return responseBytes;
        }
    }
}
