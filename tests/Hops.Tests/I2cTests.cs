/*
 * Exercises I2cBridges on the FTDI adapter and the chip classes built on it, then the serial
 * bridges on COM ports and the bridge used when none is named. Bus.Read and Bus.Write take a
 * device address, a command given as a number or byte array with its byte count, and data given as
 * a number or array with its byte count. Device tests write through a chip class and then read raw
 * registers through the bus, which shows the byte order each chip keeps. Each FtdiTests instance
 * opens the adapter in a field initializer, and xUnit builds a new instance for every test.
 */
using System;
using System.IO;
using System.Linq;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;
using Ralvinix.I2c.Ftdi;
using Xunit;

namespace Hops.Tests
{
    /// <summary>I2C through the FTDI stand-in (stubs/bin/*.dll); each test opens its one adapter.</summary>
    public class FtdiTests
    {
        /// <summary>
        /// Each test gets this handle, which the later calls pass to I2cBridges.Instance and to the
        /// chip classes.
        /// </summary>
        private readonly uint h = FtdiConnectOne.Open();
        /// <summary>
        /// Looks the bus up on every use, so after Close the test still reaches a bus whose Read
        /// then throws.
        /// </summary>
        private I2cBridges Bus => I2cBridges.Instance(h);

        [Fact]
        public void OpenFindsTheOneAdapterAndCloseClosesIt()
        {
            Assert.NotEqual(0u, h);
            // Connected and Added both list exactly the one handle.
            Assert.Equal(new[] { h }, FtdiConnections.Connected);
            Assert.Equal(new[] { h }, FtdiConnections.Added);
            FtdiConnectOne.Close();
            Assert.Empty(FtdiConnections.Connected);
            Assert.Throws<Exception>(() => Bus.Read(0x20, 0, 1, 1));
        }

        [Theory]
        [InlineData(1, 1, 0xA5u)]
        [InlineData(2, 2, 0xCAFEu)]
        [InlineData(1, 4, 0xDEADBEEFu)]
        public void ReadsWhatWasWritten(byte commandBytes, byte dataBytes, uint data)
        {
            Bus.Write(0x20, 0x0102, commandBytes, data, dataBytes);
            Assert.Equal(data, Bus.Read(0x20, 0x0102, commandBytes, dataBytes));
            // A one-byte read with the (true, false) flags returns the most significant written
            // byte, data >> 8 × (dataBytes − 1). 0xCAFE gives 0xCA and 0xDEADBEEF gives 0xDE, so
            // numbers are stored high byte first.
            Assert.Equal(data >> (8 * (dataBytes - 1)), Bus.Read(0x20, 0x0102, commandBytes, 1, true, false));
            Assert.Equal(data, Bus.Read(0x20, 0x0102, commandBytes, dataBytes, false, true));
        }

        [Fact]
        public void ReadsAndWritesByteArrays()
        {
            // Bytes 1 to 16 are written from command 0x01 0x00.
            byte[] data = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            Bus.Write(0x22, new byte[] { 0x01, 0x00 }, 2, data, 16);
            // Only the first 16 bytes of the returned array are compared.
            Assert.Equal(data, Bus.Read(0x22, new byte[] { 0x01, 0x00 }, 2, 16).Take(16));
            // A numeric read at 0x0102 takes the bytes 3 and 4 written there and joins them high
            // byte first into 0x0304.
            Assert.Equal(0x0304u, Bus.Read(0x22, 0x0102, 2, 2));
            Bus.Write(0x22, new byte[] { 0x05 }, 1, new byte[] { 0x77 }, 1);
            Assert.Equal(0x77, Bus.Read(0x22, new byte[] { 0x05 }, 1, 1)[0]);
        }

        /// <summary>
        /// Call numbers below 10 use the open handle with a bad command or data count, and 10 to 13
        /// run the same four calls (call % 10) on handle 0x77. The rows show one or two command
        /// bytes are accepted, zero and three are rejected, and a three-byte numeric Write is
        /// rejected.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 1, "FtdiBridge.Read: no command bytes")]
        [InlineData(0, 3, 1, "FtdiBridge.Read: too many command bytes")]
        [InlineData(1, 0, 1, "FtdiBridge.Write: no command bytes")]
        [InlineData(1, 3, 1, "FtdiBridge.Write: too many command bytes")]
        [InlineData(1, 1, 3, "FtdiBridge.Write: invalid number of data bytes")]
        [InlineData(2, 0, 1, "FtdiBridge.Read: no command bytes")]
        [InlineData(2, 3, 1, "FtdiBridge.Read: too many command bytes")]
        [InlineData(3, 0, 1, "FtdiBridge.Write: no command bytes")]
        [InlineData(3, 3, 1, "FtdiBridge.Write: too many command bytes")]
        [InlineData(3, 1, 3, "FtdiBridge.Write: invalid number of data bytes")]
        [InlineData(10, 1, 1, "FtdiBridge.Read: status=1")]
        [InlineData(11, 1, 1, "FtdiBridge.Write: status=1")]
        [InlineData(12, 1, 1, "FtdiBridge.Read: status=1")]
        [InlineData(13, 1, 16, "FtdiBridge.Write: status=1")]
        public void ErrorsAreLoggedAndThrown(int call, byte commandBytes, byte dataBytes, string message)
        {
            uint handle = h;
            if (call >= 10)
            {
                handle = 0x77; // never opened: the DLL gives a non-zero status
                // Opening 0x77 as an FTDI bridge registers it with I2cBridges even though the
                // adapter was never opened on it.
                I2cBridges.Instance(handle).Open(handle, I2cBridges.Bridge.Ftdi);
            }
            I2cBridges bus = I2cBridges.Instance(handle);
            Action[] calls =
            {
                () => bus.Read(0x20, 0, commandBytes, 1),
                () => bus.Write(0x20, 0, commandBytes, 0, dataBytes),
                () => bus.Read(0x20, new byte[2], commandBytes, 1),
                () => bus.Write(0x20, new byte[2], commandBytes, new byte[16], dataBytes),
            };
            Assert.Equal(message, Assert.Throws<Exception>(calls[call % 10]).Message);
            // The same message must also be the last line of Ralvinix.log.
            Assert.EndsWith(message + Environment.NewLine, File.ReadAllText("Ralvinix.log"));
        }

        [Fact]
        public void M24C64KeepsEachType()
        {
            M24C64<byte>.Write(h, 0xA0, 0x0010, 0x5A);
            M24C64<ushort>.Write(h, 0xA0, 0x0020, 0xBEEF);
            M24C64<int>.Write(h, 0xA0, 0x0030, -5);
            M24C64<float>.Write(h, 0xA0, 0x0040, 1.5f);
            M24C64<double>.Write(h, 0xA0, 0x0050, -1.0 / 3);
            new M24C64<string>(h, 0xA0, 0x0100, 16).Write("SN 0123456789AB");
            Assert.Equal(0x5A, M24C64<byte>.Read(h, 0xA0, 0x0010));
            Assert.Equal(0xBEEF, M24C64<ushort>.Read(h, 0xA0, 0x0020));
            Assert.Equal(-5, M24C64<int>.Read(h, 0xA0, 0x0030));
            Assert.Equal(1.5f, new M24C64<float>(h, 0xA0, 0x0040).Read());
            Assert.Equal(-1.0 / 3, new M24C64<double>(h, 0xA0, 0x0050, "0.000").Read());
            Assert.Equal("SN 0123456789AB", new M24C64<string>(h, 0xA0, 0x0100, 16).Read());
            M24C64<float>.Write(h, 0xA0, 0x0040, float.NaN); // "no value"
            // NaN is checked with float.IsNaN because NaN never compares equal to itself.
            Assert.True(float.IsNaN(M24C64<float>.Read(h, 0xA0, 0x0040)));
        }

        [Fact]
        public void Stm32KeepsEachTypeLowByteFirst()
        {
            Stm32<byte>.Write(h, 0xAE, 0x0010, 0x5A);
            Stm32<ushort>.Write(h, 0xAE, 0x0020, 0x1234);
            Stm32<short>.Write(h, 0xAE, 0x0030, -2);
            Stm32<int>.Write(h, 0xAE, 0x0040, -5);
            Stm32<uint>.Write(h, 0xAE, 0x0050, 0xDEADBEEF);
            Stm32<float>.Write(h, 0xAE, 0x0060, -0.25f);
            Stm32<double>.Write(h, 0xAE, 0x0070, -1.0 / 3);
            new Stm32<string>(h, 0xAE, 0x00B0, 16).Write("Tina Controller");
            Assert.Equal(0x5A, Stm32<byte>.Read(h, 0xAE, 0x0010));
            Assert.Equal(0x1234, Stm32<ushort>.Read(h, 0xAE, 0x0020));
            // A raw bus read of the stored 0x1234 gives 0x3412. The bus joins bytes high first, so
            // Stm32 stored 0x34 before 0x12.
            Assert.Equal(0x3412u, Bus.Read(0xAE, 0x0020, 2, 2));
            Assert.Equal(-2, new Stm32<short>(h, 0xAE, 0x0030).Read());
            Assert.Equal(-5, Stm32<int>.Read(h, 0xAE, 0x0040));
            Assert.Equal(0xDEADBEEF, Stm32<uint>.Read(h, 0xAE, 0x0050));
            Assert.Equal(-0.25f, Stm32<float>.Read(h, 0xAE, 0x0060));
            Assert.Equal(-1.0 / 3, new Stm32<double>(h, 0xAE, 0x0070, "0.000").Read());
            Assert.Equal("Tina Controller", new Stm32<string>(h, 0xAE, 0x00B0, 16).Read());
            Stm32<float>.Write(h, 0xAE, 0x0060, float.NaN); // "no value"
            Assert.True(float.IsNaN(Stm32<float>.Read(h, 0xAE, 0x0060)));
        }

        [Fact]
        public void Ads7828ReadsTheChannelsConversion()
        {
            Bus.Write(0x90, 0xC4, 1, 0x0ABC, 2); // single-ended channel 1, power-down
            // Read returns the raw 12-bit conversion as written.
            Assert.Equal(0x0ABC, ADS7828.Read(h, 0x90, 1));
            // 0x0ABC is 2748, and 2748 × 5.0 / 4095 = 3.355311355, so the instance scales the code
            // over the 5.0 full scale it was given.
            Assert.Equal(3.355311355, new ADS7828(h, 0x90, 1, 5.0, "V").Read(), 9);
        }

        [Fact]
        public void Ds1682ConfiguresAndCountsHours()
        {
            DS1682.WriteElapsedCounter(h, 0xD6, 1234);
            DS1682.WriteEventCounter(h, 0xD6, 7);
            string message = DS1682.Configure(h, 0xD6);
            Assert.Contains("Configuration Register=04h", message);
            // Configure is expected to clear both counters written above, and its report ends each
            // counter's line with "\n".
            Assert.Contains("Elapsed Time Counter=0\n", message);
            Assert.Contains("Event Counter=0\n", message);
            // After Configure, the write-disable and memory-disable registers read 0xAA and 0xF0.
            Assert.Equal(0xAA, DS1682.ReadWriteDisableRegister(h, 0xD6));
            Assert.Equal(0xF0, DS1682.ReadMemoryDisableRegister(h, 0xD6));
            // 4 × 3600 × 5 + 1800 × 4 = 79200 counts, and ReadElapsedHours returns 79200 / 4 /
            // 3600 = 5.5, four counts per second.
            DS1682.WriteElapsedCounter(h, 0xD6, 4 * 3600 * 5 + 1800 * 4);
            Assert.Equal(5.5, new DS1682(h, 0xD6).ReadElapsedHours());
            Assert.Equal(0x6035u, Bus.Read(0xD6, 5, 1, 2)); // 79200 = 0x13560, low byte first
        }

        [Fact]
        public void Ds4520KeepsPullupsAndControlAndReadsStatus()
        {
            DS4520.WritePullup(h, 0x30, 0x1A5);
            DS4520.WriteControl(h, 0x30, 0x0F0);
            Bus.Write(0x30, 0xF8, 1, 0x3412, 2);
            Assert.Equal(0x1A5, DS4520.ReadPullupEnable(h, 0x30));
            Assert.Equal(0x0F0, DS4520.ReadControl(h, 0x30));
            // Status is joined low byte first from 0x34 at 0xF8 and 0x12 at 0xF9 and kept to nine
            // bits: 0x1234 & 0x1FF = 0x034.
            Assert.Equal(0x034, DS4520.ReadStatus(h, 0x30));
            // The pullup value 0x1A5 sits as 0xA5 at 0xF0 and 0x01 at 0xF1, low byte first.
            Assert.Equal(0xA501u, Bus.Read(0x30, 0xF0, 1, 2));
        }

        [Fact]
        public void Pca9555PortsAndWordApplyPolarity()
        {
            var pca = new PCA9555(h, 0x44);
            pca.WriteDir(0, 0x00);
            pca.WriteDir(1, 0x00);
            pca.WriteInv(0, 0x0F);
            pca.WriteInv(1, 0x00);
            // The word puts 0x34 on port 0 and 0x12 on port 1.
            new PCA9555Word(h, 0x44).WriteWord(0x1234);
            // ReadPort applies the polarity inversion, 0x34 ^ 0x0F = 0x3B on port 0, while port 1
            // with no inversion reads 0x12.
            Assert.Equal(0x3B, pca.ReadPort(0));
            Assert.Equal(0x12, pca.ReadPort(1));
            // PCA9555Word.Read returns the word as written, without the port-0 inversion.
            Assert.Equal(0x1234, PCA9555Word.Read(h, 0x44));
            // Only ports 0 and 1 exist, so port 2 throws.
            Assert.Throws<Exception>(() => pca.ReadPort(2));
        }

        [Fact]
        public void Pca9555BitDrivesOneOutputWithPolarityKeepingTheOthers()
        {
            PCA9555.WriteDir(h, 0x42, 1, 0xFF);
            PCA9555.WriteInv(h, 0x42, 1, 0x02);
            // Bits 8 to 15 are on port 1: bit 9 is port-1 bit 1, whose polarity is inverted, and
            // bit 8 is port-1 bit 0.
            PCA9555Bit.SetBit(h, 0x42, 9, true);
            new PCA9555Bit(h, 0x42, 8).SetBit(true);
            // Driving a bit makes it an output, so clearing bits 0 and 1 of port 1's direction
            // turns 0xFF into 0xFC while the other pins stay inputs.
            Assert.Equal(0xFC, PCA9555.ReadDir(h, 0x42, 1));
            // Register 3 is port 1's output register. With bit 1 inverted, true for bit 9 writes 0
            // and true for bit 8 writes 1, giving 0x01. GetBit undoes the inversion.
            Assert.Equal(0x01, PCA9555.Read(h, 0x42, 3));
            Assert.True(PCA9555Bit.GetBit(h, 0x42, 9));
            PCA9555Bit.SetBit(h, 0x42, 9, false);
            // Setting bit 9 false now writes 1 there, giving 0x03, and bit 8 keeps its 1.
            Assert.Equal(0x03, PCA9555.Read(h, 0x42, 3));
            Assert.False(PCA9555Bit.GetBit(h, 0x42, 9));
            Assert.True(new PCA9555Bit(h, 0x42, 8).GetBit());
        }

        [Fact]
        public void Ad5254KeepsWiperAndMemoryPerChannel()
        {
            AD5254.WriteWiper(h, 0x58, 2, 0x80);
            AD5254.WriteMemory(h, 0x58, 2, 0x40);
            AD5254.WriteWiper(h, 0x58, 3, 0x11);
            Assert.Equal(0x80, AD5254.ReadWiper(h, 0x58, 2));
            Assert.Equal(0x40, AD5254.ReadMemory(h, 0x58, 2));
            Assert.Equal(0x11, AD5254.ReadWiper(h, 0x58, 3));
            // Channel 2's memory value reads raw from command 0x22 and is not overwritten by
            // channel 3's wiper.
            Assert.Equal(0x40u, Bus.Read(0x58, 0x22, 1, 1));
        }

        [Fact]
        public void X9119SendsTenBitCodesLowByteFirst()
        {
            X9119.WriteWiper(h, 0x52, 0x2A5);
            X9119.WriteMemory(h, 0x52, 0x155);
            // Ten-bit codes go low byte first, so 0x2A5 at command 0xA0 reads high-first as
            // 0xA502. Likewise 0x155 at 0xC0 reads as 0x5501.
            Assert.Equal(0xA502u, Bus.Read(0x52, 0xA0, 1, 2));
            Assert.Equal(0x5501u, Bus.Read(0x52, 0xC0, 1, 2));
            Assert.Equal(0x2A5, X9119.ReadWiper(h, 0x52));
            Assert.Equal(0x155, X9119.ReadMemory(h, 0x52));
        }
    }

    /// <summary>The serial I2C bridges, each on stubs/rs232/device.py at COM31-COM34.</summary>
    public class SerialBridgeTests
    {
        /// <summary>
        /// Each row pairs a stub kind and COM number with a bridge. arrays marks the bridges that
        /// are also tested with byte-array transfers.
        /// </summary>
        [Theory]
        [InlineData("freescale", 31, I2cBridges.Bridge.Freescale, false)]
        [InlineData("iport", 32, I2cBridges.Bridge.IPortAfm, false)]
        [InlineData("iport", 33, I2cBridges.Bridge.IPortAI, true)]
        [InlineData("nxp", 34, I2cBridges.Bridge.Nxp, true)]
        public void ReadsWhatWasWritten(string kind, uint n, I2cBridges.Bridge bridge, bool arrays)
        {
            // The stub is disposed when the method returns, after the finally block has closed the
            // port.
            using var stub = new DeviceStub(kind, "COM" + n);
            I2cBridges bus = I2cBridges.Instance(n);
            bus.Open(n, bridge);
            try
            {
                bus.Write(0x20, 0x05, 1, 0x12, 1);
                bus.Write(0x20, 0x06, 1, 0xBEEF, 2);
                bus.Write(0xA0, 0x0102, 2, 0xDEADBEEF, 4);
                Assert.Equal(0x12u, bus.Read(0x20, 0x05, 1, 1));
                Assert.Equal(0xBEEFu, bus.Read(0x20, 0x06, 1, 2));
                Assert.Equal(0xDEADBEEFu, bus.Read(0xA0, 0x0102, 2, 4));
                // A two-byte read with the (true, false) flags returns the upper two of the four
                // bytes, 0xDEAD.
                Assert.Equal(0xDEADu, bus.Read(0xA0, 0x0102, 2, 2, true, false));
                if (arrays)
                {
                    // Bytes 0xA0 to 0xAF are written from command 0x02 0x00.
                    byte[] data = Enumerable.Range(0xA0, 16).Select(i => (byte)i).ToArray();
                    bus.Write(0xA0, new byte[] { 0x02, 0x00 }, 2, data, 16);
                    Assert.Equal(data, bus.Read(0xA0, new byte[] { 0x02, 0x00 }, 2, 16));
                    // 0x0201 and 0x0202 hold 0xA1 and 0xA2, joined high byte first.
                    Assert.Equal(0xA1A2u, bus.Read(0xA0, 0x0201, 2, 2));
                    // The string field spans the four bytes 0x0201 to 0x0204, and "A B" is three
                    // characters.
                    new Stm32<string>(n, 0xA0, 0x0201, 4).Write("A B");
                    Assert.Equal("A B", new Stm32<string>(n, 0xA0, 0x0201, 4).Read());
                    // 0x0205 still holds 0xA5 from the array, so the string write stays inside its
                    // four bytes.
                    Assert.Equal(0xA5u, bus.Read(0xA0, 0x0205, 2, 1)); // the next field stays
                }
            }
            finally
            {
                // The serial port for number n is closed even when an assertion fails.
                Ralvinix.Rs232.SerialPortManager.Instance(n).Close();
            }
        }
    }

    public class DummyBridgeTests
    {
        [Theory]
        [InlineData(I2cBridges.Bridge.None)]
        public void BridgesWithoutAClassOpenTheDummy(I2cBridges.Bridge bridge)
        {
            // With Bridge.None, writes are expected to do nothing, numeric reads return 0 and
            // array reads return null.
            I2cBridges bus = I2cBridges.Instance(0x66);
            bus.Open(0x66, bridge);
            bus.Write(0x20, 0, 1, 0xFF, 1);
            Assert.Equal(0u, bus.Read(0x20, 0, 1, 1));
            Assert.Null(bus.Read(0x20, new byte[1], 1, 1));
        }
    }
}
