using System;
using System.Collections.Generic;
using Ralvinix.I2c.Bridge;
using Ralvinix.I2c.Ftdi;
using System.Linq;
using Ralvinix.Common;

namespace Ralvinix.I2c
{
    /// <summary>
    /// One instance per handle, each routing reads and writes to the bridge chosen in Open.
    /// </summary>
    public sealed class I2cBridges
    {
        const ushort AdcNumberOfSamples = 3;
        const ushort MaxMatchTwoTries = 5;
        /// <summary>
        /// Keyed by handle. Entries are never removed.
        /// </summary>
        private static Dictionary<uint, I2cBridges> dict = new Dictionary<uint, I2cBridges>();
        /// <summary>
        /// Static, so one lock serialises bus traffic across all handles. Monitor locks are
        /// re-entrant, which allows the nested locks below.
        /// </summary>
        private static object locker = new Object();
        private uint handle;
        /// <summary>
        /// Until Open is called, every call goes to a DummyBridge with handle 0.
        /// </summary>
        private I2cBridge i2cBridge = new DummyBridge(0);

        private I2cBridges() { }

        /// <summary>
        /// Members after Nxp have no case in Open and get a DummyBridge.
        /// </summary>
        public enum Bridge { None = 0, Freescale, Ftdi, IPortAI, IPortAfm, Nxp, ComPort, Libusb0, Hid, Beaglebone, Rs232 };

        public uint CountMatchTwo { get; set; }

        /// <summary>
        /// The first call for a handle creates and stores its instance.
        /// </summary>
        public static I2cBridges Instance(uint handle)
        {
            I2cBridges instance;
            if (dict.ContainsKey(handle))
            { instance = dict[handle]; }
            else
            {
                instance = new I2cBridges();
                dict.Add(handle, instance);
                instance.handle = handle;
            }

            return instance;

        }

        /// <summary>
        /// The handle passed here goes to the new bridge. It replaces any bridge set before.
        /// </summary>
        public void Open(uint handle, Bridge bridge)
        {
            switch (bridge)
            {
                case Bridge.Ftdi:
                    this.i2cBridge = new FtdiBridge(handle);
                    break;
                case Bridge.Nxp:
                    this.i2cBridge = new NxpBridge(handle);
                    break;
                case Bridge.Freescale:
                    this.i2cBridge = new FreescaleBridge(handle);
                    break;
                case Bridge.IPortAI:
                    this.i2cBridge = new IPortAIBridge(handle);
                    break;
                case Bridge.IPortAfm:
                    this.i2cBridge = new IPortAFMBridge(handle);
                    break;
                default:
                    this.i2cBridge = new DummyBridge(handle);
                    break;
            }
        }

        /// <summary>
        /// Read from an I2C device
        /// </summary>
        /// <param name="address">An 8-bit address, with LSb = 0 (e.g. 0xx0).</param>
        /// <param name="command">The byte(s) sent before all-passive reception. Usually a register number.</param>
        /// <param name="commandBytes">Number of bytes in command (can be 1 or 2)</param>
        /// <param name="dataBytes">Number of expected byte(s) in response (can be 1, 2, or 4)</param>
        /// <param name="alt">Read with repeated an start (doesn't work for xPort).</param>
        /// <param name="adc">Average several samples, discarding the highest and lowest.</param>
        /// <returns>The uint32 combination of bytes returned by the slave device</returns>
        public uint Read(byte address, ushort command, byte commandBytes, byte dataBytes, bool alt, bool adc)
        {
            uint retVal = 0;
            // If adc is set but the bridge does not discard high and low values, the plain read
            // below runs, not match-two.
            if (adc && this.i2cBridge.DoHighLowDiscard)
            {
                // With 3 samples the result is the median, e.g. 10, 12, 50 gives (72 - 10 - 50) /
                // 1 = 12. AdcNumberOfSamples must stay at least 3, or the divisor below is zero.
                ushort numReads = AdcNumberOfSamples;
                uint[] temp = new uint[numReads];
                ulong sum = 0;
                for (int i = 0; i < numReads; i++)
                {
                    // The lock is taken per sample, so other callers of this overload may
                    // interleave between samples.
                    lock (locker) { temp[i] = this.i2cBridge.Read(address, command, commandBytes, dataBytes, alt); }
                    sum += temp[i];
                }
                Array.Sort(temp);
                sum -= temp[0]; // low value
                sum -= temp[numReads - 1]; // high value
                retVal = (uint)(sum / (ushort)(numReads - 2)); // average, adjusted for discarded values
            }
            else if (!adc && this.i2cBridge.DoMatchTwo)
            {
                // Wait until the same response is seen twice - for antenna and other unsteady temp sensor response
                List<uint> temp = new List<uint>();
                // At most 5 reads. The first value seen twice is returned, e.g. 7, 9, 7 returns 7
                // after the third read.
                for (int i = 1; i <= I2cBridges.MaxMatchTwoTries; ++i)
                {
                    lock (locker) { retVal = this.i2cBridge.Read(address, command, commandBytes, dataBytes, alt); }

                    // Counts only reads from the third on: a match on read 2 adds 0, a match on
                    // read 5 adds 3.
                    if (i >= 3)
                    { ++CountMatchTwo; }
                    // If this response has been seen before, return it to the caller
                    if (temp.Contains(retVal)) 
                    { return retVal; }
                    // otherwise remember it, and try again
                    temp.Add(retVal);
                }
                // Reached iteration limit -- default to the first response
                retVal = temp[0];
            }
            else
            { lock (locker) { retVal = this.i2cBridge.Read(address, command, commandBytes, dataBytes, alt); } }
            return retVal;
        }

        /// <summary>
        /// unsigned 8bit or 16bit read
        /// </summary>
        /// <param name="address">An 8-bit address, with LSb = 0 (e.g. 0xx0).</param>
        /// <param name="command">The byte(s) sent before all-passive reception. Usually a register number.</param>
        /// <param name="commandBytes">Number of bytes in command (can be 1 or 2)</param>
        /// <param name="dataBytes">Number of expected bytes in response (can be 1, 2, or 4)</param>
        /// <returns>The uint32 combination of bytes returned by the slave device</returns>
        public uint Read(byte address, ushort command, byte commandBytes, byte dataBytes)
        {
            uint retVal;
            // This holds the lock across the whole read, including every match-two retry.
            lock (I2cBridges.locker)
            { retVal = this.Read(address, command, commandBytes, dataBytes, false, false); }
            return retVal;
        }

        /// <summary>
        /// unsigned 8bit or 16bit write
        /// </summary>
        /// <param name="address">An 8-bit address, with LSb = 0 (e.g. 0xx0).</param>
        /// <param name="command">The byte(s) sent before all-passive reception. Usually a register number.</param>
        /// <param name="commandBytes">Number of bytes in command (can be 1 or 2)</param>
        /// <param name="data">the byte(s) that you want to send to the slave, as the actual data</param>
        /// <param name="dataBytes">Number of data bytes being sent (can be 1, 2, or 4)</param>
        public void Write(byte address,
            ushort command, byte commandBytes, uint data, byte dataBytes)
        {
            lock (locker)
            { this.i2cBridge.Write(address, command, commandBytes, data, dataBytes); }
        }

        /// <summary>
        /// string/byte array Read
        /// </summary>
        /// <param name="address">An 8-bit address, with LSb = 0 (e.g. 0xx0).</param>
        /// <param name="command">The byte(s) sent before all-passive reception. Usually a register number.</param>
        /// <param name="commandBytes">Number of bytes in command (can be 1 or 2)</param>
        /// <param name="dataBytes">Number of expected bytes in response</param>
        /// <returns>The bytes returned by the slave device</returns>
        public byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes)
        {
            byte[] retVal = null;
            // This calls the unlocked overload, so this lock is the only one held during the read.
            lock (I2cBridges.locker)
            { retVal = this.Read(address, command, commandBytes, dataBytes, false, false); }
            return retVal;
        }

        /// <summary>
        /// string/byte array  write
        /// </summary>
        /// <param name="address">An 8-bit address, with LSb = 0 (e.g. 0xx0).</param>
        /// <param name="command">The byte(s) sent before all-passive reception. Usually a register number.</param>
        /// <param name="commandBytes">Number of bytes in command (can be 1 or 2)</param>
        /// <param name="data">the byte(s) that you want to send to the slave, as the actual data</param>
        /// <param name="dataBytes">Number of data bytes being sent (can be 1, 2, 4, or 16)</param>
        public void Write(byte address,
            byte[] command, byte commandBytes, byte[] data, byte dataBytes)
        {
            lock (locker)
            { this.i2cBridge.Write(address, command, commandBytes, data, dataBytes); }
        }

        /// <summary>
        /// admits special needs of FtdiBridge, unlocked for accepting nested lock from IPortAIBridge
        /// </summary>
        public byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes,
            bool alt, bool adc)
        { return this.i2cBridge.Read(address, command, commandBytes, dataBytes, alt); }
    }
}
