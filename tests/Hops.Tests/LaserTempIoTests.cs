using System;
using Ralvinix.Hops.Facade;
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.Factory;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;
using Ralvinix.I2c.Ftdi;
using Xunit;

namespace Hops.Tests
{
    /// <summary>Main and optics temperatures, Pt100 calibration and digital I/O of the I2C lasers on the FTDI stand-in.</summary>
    public class LaserTempIoTests
    {
        private readonly uint h = FtdiConnectOne.Open();

        private I2cFacade Create(LaserSystemType type)
        {
            return (I2cFacade)LaserFactory.CreateFacade(h, I2cBridges.Bridge.Ftdi, type);
        }

        private static object Call(object f, string name, params object[] args)
        {
            return f.GetType().GetMethod(name).Invoke(f, args);
        }

        private static double D(object f, string name)
        {
            return Convert.ToDouble(Call(f, name));
        }

        private void Bus(byte address, ushort offset, byte offsetBytes, uint data, byte dataBytes)
        {
            I2cBridges.Instance(h).Write(address, offset, offsetBytes, data, dataBytes);
        }

        /// <summary>Seeds an ADS7828 channel (its command byte is the offset).</summary>
        private void Adc(byte address, int channel, uint code)
        {
            int[] map = { 0, 4, 1, 5, 2, 6, 3, 7 };
            Bus(address, (ushort)(0x84 | map[channel] << 4), 1, code, 2);
        }

        /// <summary>Seeds a PCA9555: pins set as inputs (direction) read the input word, outputs cleared, no inversion.</summary>
        private void Pca(byte address, uint input, uint direction = 0xFFFF)
        {
            uint[] regs = { input & 0xFF, input >> 8, 0, 0, 0, 0, direction & 0xFF, direction >> 8 };
            for (ushort r = 0; r < 8; r++) Bus(address, r, 1, regs[r], 1);
        }

        private static void Near(double expected, double actual, double tolerance)
        {
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }

        [Theory]
        [InlineData(LaserSystemType.Loco, 0x58, 0, 0x90, 2, 3, 48)]
        [InlineData(LaserSystemType.Mini00, 0x5C, 3, 0x94, 6, 7, 24)]
        [InlineData(LaserSystemType.TinyTinaPoquito, 0, 0, 0, 0, 0, 0)]
        public void MainTemperature(LaserSystemType type, byte pot, byte potChannel, byte adc, int sense, int drive, double driveFullScale)
        {
            var f = Create(type);
            f.SetMainTempSetpointPot(100);
            f.SetMainTempSetpointPotMemory(90);
            Assert.Equal(100, f.GetMainTempSetpointPot());
            Assert.Equal(90, f.GetMainTempSetpointPotMemory());
            if (pot != 0)
            {
                Assert.Equal(100, AD5254.ReadWiper(h, pot, potChannel));
                Assert.Equal(90, AD5254.ReadMemory(h, pot, potChannel));
            }

            f.SetMainTempSetpointDegC(25);
            f.SetMainTempSetpointDegCMemory(20);
            Near(25, f.GetMainTempSetpointDegC(), 0.2);
            Near(20, f.GetMainTempSetpointDegCMemory(), 0.2);
            if (pot == 0) Near(25, Stm32<float>.Read(h, 0xAE, 0x288), 0.2);

            f.SetMainTempSetpointOhm(9000);
            f.SetMainTempSetpointOhmMemory(11000);
            Near(9000, f.GetMainTempSetpointOhm(), 40);
            Near(11000, f.GetMainTempSetpointOhmMemory(), 40);

            if (adc != 0)
            {
                Adc(adc, sense, 2048); // half of 5 V: the thermistor is at 10 kOhm
                Adc(adc, drive, (uint)(12 * 4096 / driveFullScale));
                Near(10000, f.GetMainTempSenseOhm(), 1);
            }
            else
            {
                Stm32<float>.Write(h, 0xAE, 0x28C, 25f);
                Stm32<float>.Write(h, 0xAE, 0x290, 12f);
            }
            Near(25, f.GetMainTempSenseDegC(), 0.1);
            Near(12, f.GetMainTempDriveVolt(), 0.01);
        }

        // Kinds: S small TEC (BRF, LBO/SHG), A TinaAx Pt100 (pot only), B TinaBx Pt100, C Tina-Cx style Pt100, T TinyTina STM32.
        // The number after a channel is its pot channel (S, A, B, C) or its STM32 register block (T).
        [Theory]
        [InlineData(LaserSystemType.Mini00, 'S', "Brf1 Shg0 Lbo0")]
        [InlineData(LaserSystemType.MiniX640, 'S', "Brf1 Shg0 Lbo0")]
        [InlineData(LaserSystemType.MiniXAx, 'S', "Brf1 Shg0 Lbo0")]
        [InlineData(LaserSystemType.TinaAx, 'A', "Brf0 Shg1 Lbo1 Eta2 Thg3")]
        [InlineData(LaserSystemType.TinaBx, 'B', "Brf0 Shg1 Lbo1 Eta2 Thg3")]
        [InlineData(LaserSystemType.TinaCx, 'C', "Brf0 Shg1 Lbo1 Eta2 Thg3")]
        [InlineData(LaserSystemType.TinaDx, 'C', "Brf0 Shg1 Lbo1 Eta2 Thg3")]
        [InlineData(LaserSystemType.G10Ax, 'C', "Brf0 Shg1 Lbo1 Eta3 Thg2")]
        [InlineData(LaserSystemType.VerdinoDx, 'C', "Brf0 Shg1 Lbo1 Eta3 Thg2")]
        [InlineData(LaserSystemType.TinyTinaLoco, 'T', "Brf384 Shg448 Lbo448 Eta576 Thg512")]
        [InlineData(LaserSystemType.TinyTinaPoquito, 'T', "Brf384 Shg448 Lbo448 Eta576 Thg512")]
        public void OpticsTemperatures(LaserSystemType type, char kind, string channels)
        {
            byte stm32 = (byte)(type == LaserSystemType.TinyTinaPoquito ? 0xAE : 0xA4);
            for (ushort at = 288; at < 400; at += 4) Bus(0xA4, at, 2, 0, 4); // blank Pt100 calibration: defaults
            Bus(0xA4, 60, 2, (uint)BitConverter.SingleToInt32Bits(5f), 4); // small TEC Vref in the head EEPROM (MiniX640)
            Bus(0xA4, 68, 2, (uint)BitConverter.SingleToInt32Bits(5f), 4);
            Adc(0x94, 5, 4095); // small TEC Vref on the ADC (full scale 5 V)
            Adc(0x94, 4, 4095);
            var f = Create(type);

            foreach (string spec in channels.Split(' '))
            {
                string ch = spec.Substring(0, 3), t = "Get" + ch + "Temp";
                int n = int.Parse(spec.Substring(3));
                Call(f, "Set" + ch + "TempSetpointPot", 100);
                Call(f, "Set" + ch + "TempSetpointPotMemory", 90);
                Assert.Equal(100, Call(f, t + "SetpointPot"));
                Assert.Equal(90, Call(f, t + "SetpointPotMemory"));
                if (kind == 'T')
                {
                    Assert.Equal(D(f, t + "SetpointDegC"), Stm32<float>.Read(h, stm32, (ushort)(n + 8)), 3);
                }
                else
                {
                    Assert.Equal(100, AD5254.ReadWiper(h, 0x5C, (byte)n));
                    Assert.Equal(90, AD5254.ReadMemory(h, 0x5C, (byte)n));
                }

                if (kind != 'A')
                {
                    foreach (string m in new[] { "", "Memory" })
                    {
                        int pot = m == "" ? 100 : 90;
                        double degC = D(f, t + "SetpointDegC" + m), ohm = D(f, t + "SetpointOhm" + m);
                        Assert.InRange(degC, 20, 70);
                        Call(f, "Set" + ch + "TempSetpointPot" + m, 50);
                        Call(f, "Set" + ch + "TempSetpointOhm" + m, ohm);
                        Assert.Equal(pot, Call(f, t + "SetpointPot" + m));
                        Call(f, "Set" + ch + "TempSetpointPot" + m, 50);
                        Call(f, "Set" + ch + "TempSetpointDegC" + m, degC);
                        Assert.Equal(pot, Call(f, t + "SetpointPot" + m));
                    }
                }

                switch (kind)
                {
                    case 'S':
                        Adc(0x94, 2 * n, 1024);
                        Adc(0x94, 2 * n + 1, 2048);
                        Near(9980, D(f, t + "SenseOhm"), 1);
                        Near(25, D(f, t + "SenseDegC"), 0.2);
                        Near(5, D(f, t + "DriveVolt"), 0.01);
                        break;
                    case 'B':
                        Adc(0x96, 2 * n + 1, 963);
                        Adc(0x96, 2 * n, 2048);
                        Near(24.9, D(f, t + "SenseDegC"), 0.2);
                        Near(2.5, D(f, t + "DriveVolt"), 0.01);
                        break;
                    case 'C':
                        Adc(0x96, 2 * n + 1, 1000);
                        Adc(0x96, 2 * n, 2048);
                        Near(41.6, D(f, t + "SenseDegC"), 0.2);
                        Near(7.5, D(f, t + "DriveVolt"), 0.01);
                        int bit = new[] { 3, 1, 2, 0 }[n];
                        Pca(0x44, 1u << bit);
                        Assert.True((bool)Call(f, t + "Fault"));
                        Pca(0x44, 0xFFFFu & ~(1u << bit));
                        break;
                    case 'T':
                        Stm32<float>.Write(h, stm32, (ushort)(n + 12), 33.5f);
                        Stm32<float>.Write(h, stm32, (ushort)(n + 16), 1.5f);
                        Assert.Equal(33.5, D(f, t + "SenseDegC"));
                        Assert.Equal(1.5, D(f, t + "DriveVolt"));
                        foreach (uint status in new uint[] { 1, 2 })
                        {
                            Stm32<uint>.Write(h, stm32, (ushort)(n + 4), status); // under / over temperature
                            Assert.True((bool)Call(f, t + "Fault"));
                        }
                        Stm32<uint>.Write(h, stm32, (ushort)(n + 4), 0);
                        break;
                }
                Assert.False((bool)Call(f, t + "Fault"));
            }
        }

        [Theory]
        [InlineData(LaserSystemType.TinaBx, "100 114000 10000", "100 114000 10000")]
        [InlineData(LaserSystemType.TinaCx, "1194 6490 243 10874", "1213 6490 243 11049")]
        [InlineData(LaserSystemType.TinaDx, "1194 6490 243 10874", "1213 6490 243 11049")]
        [InlineData(LaserSystemType.G10Ax, "1194 6490 243 10874", "1213 6490 243 11049")]
        [InlineData(LaserSystemType.VerdinoDx, "1194 6490 243 10874", "1213 6490 243 11049")]
        public void Pt100Calibration(LaserSystemType type, string brfDefaults, string otherDefaults)
        {
            var f = Create(type);
            foreach (string ch in new[] { "Brf", "Shg", "Lbo", "Eta", "Thg" })
            {
                string[] defaults = (ch == "Brf" ? brfDefaults : otherDefaults).Split(' ');
                string t = ch + "TempCalibration";
                for (int r = 1; r <= defaults.Length; r++)
                {
                    Call(f, "Set" + t + "R" + r, 500.0 + r);
                    Assert.Equal(500.0 + r, D(f, "Get" + t + "R" + r));
                }
                if (defaults.Length == 4)
                {
                    Call(f, "Set" + t + "DT", -0.5);
                    Assert.Equal(-0.5, D(f, "Get" + t + "DT"));
                }

                Call(f, "Clear" + ch + "TempCalibration");
                for (int r = 1; r <= defaults.Length; r++) Assert.True(double.IsNaN(D(f, "Get" + t + "R" + r)));
                Call(f, "Set" + t + "ToDefault");
                for (int r = 1; r <= defaults.Length; r++) Assert.Equal(double.Parse(defaults[r - 1]), D(f, "Get" + t + "R" + r));
            }
            Assert.Equal(float.Parse(brfDefaults.Split(' ')[0]), M24C64<float>.Read(h, 0xA4, 288)); // BRF R1 in the head EEPROM
        }

        // full: laser on, remote/local, keyswitch sense, shutter and GPIO word 0 (the Poquito controllers have none)
        [Theory]
        [InlineData(LaserSystemType.Loco, true, false)]
        [InlineData(LaserSystemType.LocoFapMux, true, true)]
        [InlineData(LaserSystemType.G10Ax, true, true)]
        [InlineData(LaserSystemType.MiniX640, true, true)]
        [InlineData(LaserSystemType.MiniXAx, true, true)]
        [InlineData(LaserSystemType.TinaAx, true, true)]
        [InlineData(LaserSystemType.TinaBx, true, true)]
        [InlineData(LaserSystemType.TinaCx, true, true)]
        [InlineData(LaserSystemType.TinaDx, true, true)]
        [InlineData(LaserSystemType.VerdinoDx, true, true)]
        [InlineData(LaserSystemType.Mini00, false, false)]
        [InlineData(LaserSystemType.PoquitoMain, false, false)]
        public void DigitalIo(LaserSystemType type, bool full, bool gpio2)
        {
            var f = Create(type);
            foreach (uint word in new uint[] { 0x0545, 0xFABA }) // inputs: interlock 0, system fault 2, CDRH 6, current mode 8, analog enable 10; inverted: keyswitch 1, shutter 4
            {
                bool on = word == 0x0545;
                Pca(0x48, word);
                Assert.Equal(on, f.GetInterlockOkState());
                Assert.Equal(on, f.GetSystemFaultState());
                Assert.Equal(on, f.GetCdrhState());
                Assert.Equal(on, f.GetCurrentModeSense());
                Assert.Equal(on, f.SetAnalogInputEnableSense());
                Assert.Equal(word, f.GetGpio4());
                if (full)
                {
                    Assert.Equal(on, f.GetVirtualKeyswitchSense());
                    Assert.Equal(on, f.GetShutterSense());
                    Pca(0x40, word, 0x00FF);
                    Assert.Equal(!on, f.GetLaserOnState()); // LDD enable act is low when enabled
                    Assert.Equal(word & 0xFF, f.GetGpio0());
                }
                if (gpio2)
                {
                    Pca(0x44, word);
                    Assert.Equal(word, f.GetGpio2());
                }

                Pca(0x4A, 0, 0);
                f.SetVirtualKeyswitch(on);
                f.SetAnalogInputEnable(on);
                Assert.Equal(on, f.GetVirtualKeyswitch());
                Assert.Equal(on, f.GetAnalogInputEnable());
                uint outputs = on ? 0x30u : 0;
                if (full)
                {
                    f.SetRemoteMode(on);
                    f.SetShutterCommand(on);
                    Assert.Equal(on, f.GetRemoteMode());
                    Assert.Equal(on, f.GetShutterCommand());
                    outputs |= on ? 0 : 0x09u; // remote and shutter are driven low when on
                }
                Assert.Equal(outputs, f.GetGpio5());
            }
            if (full)
            {
                f.SetRemoteMode();
                Assert.True(f.GetRemoteMode());
                f.SetLocalMode();
                Assert.False(f.GetRemoteMode());
            }
        }

        [Theory]
        [InlineData(LaserSystemType.TinyTinaLoco, 0xA4)]
        [InlineData(LaserSystemType.TinyTinaPoquito, 0xAE)]
        public void BreakInterlockOnTemperatureFault(LaserSystemType type, byte stm32)
        {
            var f = Create(type);
            ushort[] controls = { 0x180, 0x1C0, 0x200, 0x240 };
            foreach (bool state in new[] { true, false })
            {
                foreach (ushort cr in controls) Stm32<uint>.Write(h, stm32, cr, 0x1); // enable bit stays
                f.SetBreakInterlockOnTemperatureFault(state);
                foreach (ushort cr in controls) Assert.Equal(state ? 0x3u : 0x1u, Stm32<uint>.Read(h, stm32, cr));
                Assert.Equal(state, f.GetBrfTempBreakInterlock() && f.GetShgTempBreakInterlock() && f.GetLboTempBreakInterlock()
                    && f.GetEtaTempBreakInterlock() && f.GetThgTempBreakInterlock());
            }
            f.SetEtaTempBreakInterlock(true);
            Assert.True(f.GetEtaTempBreakInterlock());
            Assert.False(f.GetThgTempBreakInterlock());
        }
    }
}
