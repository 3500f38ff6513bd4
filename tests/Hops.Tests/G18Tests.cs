/*
 * Tests the G18 serial facade against a DeviceStub on a named COM port. Each seed string pairs a
 * query with the reply the test expects back, so sense and identity getters can be checked against
 * known readings. Run creates the stub, opens a G18 on the same port, runs the test body and
 * closes the G18 even when an assertion throws. Set-then-get pairs check that a value written
 * through the facade reads back unchanged. TemperatureChannel calls per-channel methods by name
 * through reflection, so one theory covers every temperature channel.
 */
using System;
using Ralvinix.Hops.Ascii;
using Ralvinix.Hops.Facade;
using Xunit;

namespace Hops.Tests
{
    public class G18Tests
    {
        /// <summary>Runs test on a G18 opened on a laser stand-in at port, seeded with what the laser measures.</summary>
        private static void Run(string port, Action<G18> test, params string[] seed)
        {
            // The stub is created before the G18 so the port answers when the G18 opens it. As a
            // using declaration it is disposed only when Run returns, after the finally block has
            // closed the G18.
            using var stub = new DeviceStub("laser", port, seed);
            var g18 = new G18(port);
            try { test(g18); }
            finally { g18.Close(); }
        }

        /// <summary>
        /// Writes value through set and reads it back through get. T is inferred from value, so the
        /// literal must have the property's exact type, hence the u suffixes and (byte) and
        /// (ushort) casts in the callers.
        /// </summary>
        private static void SetGet<T>(Action<T> set, Func<T> get, T value)
        {
            set(value);
            Assert.Equal(value, get());
        }

        /// <summary>
        /// Invokes a public G18 method by name so test data can choose the method. GetMethod
        /// returns null for an unknown name, which surfaces here as a NullReferenceException, and
        /// throws AmbiguousMatchException for an overloaded name. An exception from the method
        /// itself arrives wrapped in TargetInvocationException, and results come back boxed.
        /// </summary>
        private static object Call(G18 g18, string name, params object[] args)
        {
            return typeof(G18).GetMethod(name).Invoke(g18, args);
        }

        /// <summary>
        /// Each row gives the ?htype reply, the type it must map to, the ?svc reply expected while
        /// unlocked, the wavelength reply and whether that wavelength counts as UV. The rows put
        /// the UV boundary between 399.5 nm (UV) and 400 nm (visible), and expect G10 to map to
        /// None.
        /// </summary>
        [Theory]
        [InlineData("G18", LaserSystemType.G18, "5691", 532.0, false)]
        [InlineData("UX", LaserSystemType.MicroX, "5784", 355.0, true)]
        [InlineData("TT", LaserSystemType.TinyTinaAscii, "5743", 400.0, false)]
        [InlineData("G10", LaserSystemType.None, "0", 399.5, true)]
        public void TypeUnlockLockHandleAndUv(string htype, LaserSystemType type, string code, double nm, bool uv)
        {
            Run("COM31", g18 =>
            {
                // Handle is expected to be the number in the port name, 31 for COM31.
                Assert.Equal(31u, g18.Handle);
                Assert.True(g18.IsAscii && !g18.IsI2c);
                Assert.Equal(type, g18.GetLaserSystemType());
                g18.Unlock();
                Assert.Equal(type, g18.LaserSystemType);
                // ?svc gives the row's code only between Unlock and Lock, and reads "0" after
                // Lock.
                Assert.Equal(code, g18.SendCommand("?svc"));
                g18.Lock();
                Assert.Equal("0", g18.SendCommand("?svc"));
                Assert.Equal(uv, g18.IsUV);
                // IsUV and IsVisible are expected to be opposites for every row.
                Assert.Equal(!uv, g18.IsVisible);
            }, "?htype=" + htype, "syst:inf:wav?=" + nm);
        }

        [Fact]
        public void IdentitySetThenGet()
        {
            Run("COM32", g18 =>
            {
                SetGet(g18.SetControllerSerialNumber, g18.GetControllerSerialNumber, "CS1");
                SetGet(g18.SetControllerPartNumber, g18.GetControllerPartNumber, "CP2");
                SetGet(g18.SetControllerManufactureDate, g18.GetControllerManufactureDate, 20240103u);
                SetGet(g18.SetControllerCalibrationDate, g18.GetControllerCalibrationDate, 20240104u);
                SetGet(g18.SetControllerBoardPartNumber, g18.GetControllerBoardPartNumber, "CBP5");
                SetGet(g18.SetControllerBoardSerialNumber, g18.GetControllerBoardSerialNumber, "CBS6");
                SetGet(g18.SetHeadSerialNumber, g18.GetHeadSerialNumber, "HS7");
                SetGet(g18.SetHeadPartNumber, g18.GetHeadPartNumber, "HP8");
                SetGet(g18.SetHeadType, g18.GetHeadType, "UX");
                SetGet(g18.SetHeadManufactureDate, g18.GetHeadManufactureDate, 20240110u);
                SetGet(g18.SetHeadCalibrationDate, g18.GetHeadCalibrationDate, 20240111u);
                SetGet(g18.SetHeadBoardPartNumber, g18.GetHeadBoardPartNumber, "HBP12");
                SetGet(g18.SetHeadBoardSerialNumber, g18.GetHeadBoardSerialNumber, "HBS13");
                SetGet(g18.SetHeadWavelength, g18.GetHeadWavelength, 532.5);
                SetGet(g18.SetHeadPowerRated, g18.GetHeadPowerRated, 6.25);
                SetGet(g18.SetPowerRatedMemory, g18.GetPowerRatedMemory, 7.125);
                SetGet(g18.SetFapSerialNumber, g18.GetFapSerialNumber, "FS17");
                SetGet(g18.SetFapInstallationDate, g18.GetFapInstallationDate, 20240118u);
                SetGet(g18.SetConfigurationByte0, g18.GetConfigurationByte0, (byte)0xA0);
                SetGet(g18.SetConfigurationByte3, g18.GetConfigurationByte3, (byte)0x3F);
                // Firmware versions and identity strings have no setter and come from the seeds.
                // The backslash-prefixed seeds are the head's replies to the same queries the
                // controller answers unprefixed.
                Assert.Equal("G18C-1.2", g18.GetControllerFirmwareVersion());
                Assert.Equal("G18H-3.4", g18.GetHeadFirmwareVersion());
                Assert.Equal("Coherent G18", g18.GetControllerIdn());
                Assert.Equal("Coherent G18 head", g18.GetHeadIdn());
            }, "v?=G18C-1.2", "\\v?=G18H-3.4", "*idn?=Coherent G18", "\\*idn?=Coherent G18 head");
        }

        [Fact]
        public void LddSetpointsLimitsSensesGainAndMode()
        {
            Run("COM33", g18 =>
            {
                SetGet(g18.SetCurrentSetpoint, g18.GetCurrentSetpoint, 12.5);
                SetGet(g18.SetCurrentLimit, g18.GetCurrentLimit, 20.25);
                SetGet(g18.SetCurrentLimitMemory, g18.GetCurrentLimitMemory, 19.75);
                SetGet(g18.SetPowerSetpoint, g18.GetPowerSetpoint, 1.234567);
                SetGet(g18.SetPowerLimit, g18.GetPowerLimit, 2.5);
                SetGet(g18.SetPowerLimitMemory, g18.GetPowerLimitMemory, 2.75);
                SetGet(g18.SetPowerFullScale, g18.GetPowerFullScale, 3.5);
                SetGet(g18.SetPowerFullScaleMemory, g18.GetPowerFullScaleMemory, 3.75);
                SetGet(g18.SetPhotodiodeGain, g18.GetPhotodiodeGain, (ushort)1023);
                SetGet(g18.SetPhotodiodeGainMemory, g18.GetPhotodiodeGainMemory, (ushort)511);
                SetGet(g18.SetLddControlRegister, g18.GetLddControlRegister, 0xAB12u);
                SetGet(g18.SetLddControlRegisterMemory, g18.GetLddControlRegisterMemory, 0xCD34u);
                SetGet(g18.SetLddStatusRegister, g18.GetLddStatusRegister, 0xEF56u);
                // These readings come from the ?c, ?p, ?ph and ?cmode seeds.
                Assert.Equal(14.5, g18.GetCurrentSense());
                Assert.Equal(1.5, g18.GetPowerSense());
                Assert.Equal(1.25, g18.GetHeadPowerSense());
                Assert.True(g18.GetCurrentModeSense());
                Assert.True(g18.IsPowerMode());
                // SetCurrentMode() and SetCurrentMode(true) both leave current mode on, and
                // SetPowerMode switches back.
                g18.SetCurrentMode();
                Assert.True(g18.IsCurrentMode());
                g18.SetCurrentMode(true);
                Assert.True(g18.GetCurrentMode());
                g18.SetPowerMode();
                Assert.True(g18.IsPowerMode());
            }, "?c=14.5", "?p=1.5", "?ph=1.25", "?cmode=1");
        }

        /// <summary>
        /// Firmware before 1.0.0 is expected to take both voltages from the ?adc reply, since 1.0
        /// and 2.0 match neither ?lddvout nor ?lddvcmd. Firmware 1.0.0 returns those two replies,
        /// 3.5 and 4.5, as they stand.
        /// </summary>
        [Theory]
        [InlineData("G18C-0.7.3", 1.0, 2.0)]
        [InlineData("G18C-1.0.0", 3.5, 4.5)]
        public void LddVoltageSensesByFirmware(string firmware, double output, double command)
        {
            Run("COM34", g18 =>
            {
                Assert.Equal(output, g18.GetLddVoltageOutputSense(), 6);
                Assert.Equal(command, g18.GetLddVoltageCommandSense(), 6);
            }, "v?=" + firmware, "?adc=819,5,1638", "?lddvout=3.5", "?lddvcmd=4.5");
        }

        /// <summary>
        /// Each row gives the channel name used in most method names and the name used for sense
        /// and alarm methods, where Fap becomes Fap1. It also gives the servo query key (Main
        /// shares res with Res, Lbo shares shg with Shg), the sense and drive queries, the alarm
        /// step, and the bit where the alarm code starts in the control register.
        /// </summary>
        [Theory]
        [InlineData("Res", "Res", "res", "tres", "resd", 0.5, 8)]
        [InlineData("Main", "Main", "res", "tres", "resd", 0.5, 8)]
        [InlineData("Brf", "Brf", "brf", "tbrf", "brfd", 0.1, 8)]
        [InlineData("Shg", "Shg", "shg", "tshg", "shgd", 0.1, 8)]
        [InlineData("Lbo", "Lbo", "shg", "tshg", "shgd", 0.1, 8)]
        [InlineData("Thg", "Thg", "thg", "tthg", "thgd", 0.1, 8)]
        [InlineData("Eta", "Eta", "etal", "teta", "etad", 0.1, 8)]
        [InlineData("Fap", "Fap1", "fap", "tfap1", "fapd", 0.5, 8)]
        [InlineData("Ops", "Ops", "ops", "tops", "opsd", 0.5, 8)]
        public void TemperatureChannel(string ch, string sub, string key, string sense, string drive, double step, int shift)
        {
            string t = ch + "Temp", s = sub + "Temp", serv = "sour:temp:" + key + ":serv:";
            Run("COM35", g18 =>
            {
                Call(g18, "Set" + t + "SetpointDegC", 31.5);
                // Assert.Equal on two objects compares the boxed values with Equals, so 31.5
                // passes only if the getter returns a double, not a float.
                Assert.Equal(31.5, Call(g18, "Get" + t + "SetpointDegC"));
                Call(g18, "Set" + t + "SetpointDegCMemory", 32.25);
                Assert.Equal(32.25, Call(g18, "Get" + t + "SetpointDegCMemory"));
                Call(g18, "Set" + t + "DriveSetpointVolt", 1.125);
                Assert.Equal(1.125, Call(g18, "Get" + t + "DriveSetpointVolt"));
                // The sense reading uses the sub name and the seeded 25.25. The drive voltage uses
                // the channel name and the seeded -0.75.
                Assert.Equal(25.25, Call(g18, "Get" + s + "SenseDegC"));
                Assert.Equal(-0.75, Call(g18, "Get" + t + "DriveVolt"));
                string[] terms = { "ServoProcessVariableDegC", "ServoProportionalTerm", "ServoIntegralTerm", "ServoDerivativeTerm", "ServoOutput" };
                // The five servo terms are seeded 0.5, 1.5, 2.5, 3.5 and 4.5 in order, so term i
                // must read i + 0.5.
                for (int i = 0; i < terms.Length; i++) Assert.Equal(i + 0.5, Call(g18, "Get" + t + terms[i]));
                foreach (string en in new[] { "ServoEnable", "DriverEnable" })
                    foreach (bool on in new[] { true, false })
                    {
                        Call(g18, "Set" + t + en, on);
                        Assert.Equal(on, Call(g18, "Get" + t + en));
                    }
                Call(g18, "Set" + t + "StatusRegister", 0x5Au);
                Assert.Equal(0x5Au, Call(g18, "Get" + t + "StatusRegister"));

                // The break-interlock flag is a single bit of the control register. Setting it
                // turns 0xF0010 into 0xF0014, clearing it restores 0xF0010, and no other bit
                // changes.
                Call(g18, "Set" + t + "ControlRegister", 0xF0010u);
                Call(g18, "Set" + t + "BreakInterlock", true);
                Assert.Equal(0xF0014u, Call(g18, "Get" + t + "ControlRegister"));
                Assert.Equal(true, Call(g18, "Get" + t + "BreakInterlock"));
                Call(g18, "Set" + t + "BreakInterlock", false);
                Assert.Equal(0xF0010u, Call(g18, "Get" + t + "ControlRegister"));
                Assert.Equal(false, Call(g18, "Get" + t + "BreakInterlock"));
                // The same alarm checks run on the live control register and on its Memory copy.
                foreach (string mem in new[] { "", "Memory" })
                {
                    Call(g18, "Set" + t + "ControlRegister" + mem, 0xF0010u);
                    Call(g18, "Set" + s + "AlarmThreshold" + mem, 3 * step);
                    // The threshold is stored as a count of steps shifted into the control
                    // register. For Res, 3 × 0.5 gives code 3, and 0xF0010 | (3 << 8) = 0xF0310,
                    // with the other bits kept.
                    Assert.Equal(0xF0010u | (3u << shift), Call(g18, "Get" + t + "ControlRegister" + mem));
                    // The value is read back through a double with six-place precision because 3 ×
                    // 0.1 is not exact in binary.
                    Assert.Equal(3 * step, (double)Call(g18, "Get" + s + "AlarmThreshold" + mem), 6);
                    // Sixteen steps and a negative threshold are both expected to leave code 3 in
                    // the register, so out-of-range values change nothing.
                    Call(g18, "Set" + s + "AlarmThreshold" + mem, 16 * step);
                    Call(g18, "Set" + s + "AlarmThreshold" + mem, -step);
                    Assert.Equal(0xF0010u | (3u << shift), Call(g18, "Get" + t + "ControlRegister" + mem));
                }
            }, "?" + sense + "=25.25", "?" + drive + "=-0.75", serv + "pvar?=0.5", serv + "pterm?=1.5",
               serv + "iterm?=2.5", serv + "dterm?=3.5", serv + "outp?=4.5");
        }

        [Fact]
        public void DigitalCommandsAndStates()
        {
            Run("COM36", g18 =>
            {
                // SetRemoteMode() and SetRemoteMode(true) both turn remote mode on, and
                // SetLocalMode turns it off.
                g18.SetRemoteMode();
                Assert.True(g18.GetRemoteMode());
                g18.SetLocalMode();
                Assert.False(g18.GetRemoteMode());
                g18.SetRemoteMode(true);
                Assert.True(g18.GetRemoteMode());
                SetGet(g18.SetVirtualKeyswitch, g18.GetVirtualKeyswitch, true);
                SetGet(g18.SetAnalogInputEnable, g18.GetAnalogInputEnable, true);
                SetGet(g18.SetShutterCommand, g18.GetShutterCommand, true);
                SetGet(g18.SetShutterCommand, g18.GetShutterCommand, false);
                // These sense and state readings come from the ?ksw, ?ana, ?sh, ?int and ?cdrh
                // seeds, each "1".
                Assert.True(g18.GetVirtualKeyswitchSense());
                Assert.True(g18.SetAnalogInputEnableSense());
                Assert.True(g18.GetShutterSense());
                Assert.True(g18.GetInterlockOkState());
                Assert.True(g18.GetCdrhState());
            }, "?ksw=1", "?ana=1", "?sh=1", "?int=1", "?cdrh=1");
        }

        [Fact]
        public void HoursCyclesAndFaults()
        {
            Run("COM37", g18 =>
            {
                SetGet(g18.SetHeadHours, g18.GetHeadHours, 1234.5);
                SetGet(g18.SetFapHours, g18.GetFapHours, 234.25);
                SetGet(g18.SetFapBoardHours, g18.GetFapBoardHours, 34.125);
                SetGet(g18.SetSystemHours, g18.GetSystemHours, 4.0625);
                SetGet(g18.SetSystemCycles, g18.GetSystemCycles, 567);
                // Fault replies are read as hexadecimal, so ?ff=1A2B gives 0x1A2B. The legacy
                // fault is returned as ushort and the others as uint.
                Assert.Equal((ushort)0x1A2B, g18.GetLegacyFault());
                Assert.Equal(0xC0FFu, g18.GetControllerFault());
                Assert.Equal(0xBEEFu, g18.GetHeadFault());
                SetGet(g18.SetControllerFaultLatch, g18.GetControllerFaultLatch, 0x11u);
                SetGet(g18.SetControllerFaultMask, g18.GetControllerFaultMask, 0x22u);
                SetGet(g18.SetHeadFaultLatch, g18.GetHeadFaultLatch, 0x33u);
                SetGet(g18.SetHeadFaultMask, g18.GetHeadFaultMask, 0x123400A0u);
                // The temperature-fault interlock sets or clears the low 16 bits of the head fault
                // mask and keeps the upper 16. 0x123400A0 becomes 0x1234FFFF when on and
                // 0x12340000 when off.
                g18.SetBreakInterlockOnTemperatureFault(true);
                Assert.Equal(0x1234FFFFu, g18.GetHeadFaultMask());
                g18.SetBreakInterlockOnTemperatureFault(false);
                Assert.Equal(0x12340000u, g18.GetHeadFaultMask());
            }, "?ff=1A2B", "?cff=C0FF", "?hff=BEEF");
        }

        [Fact]
        public void DiagnosticCommsResetAndClose()
        {
            Run("COM38", g18 =>
            {
                // The query is sent in upper case yet is expected to get the reply seeded under
                // ?ths.
                Assert.Equal("41.5", g18.SendCommand("?THS"));
                // Controller diagnostics read the unprefixed seeds, and head diagnostics read the
                // backslash-prefixed ones.
                Assert.Equal("1,2", g18.GetControllerAdc());
                Assert.Equal("3,4", g18.GetControllerDac());
                Assert.Equal("5,6", g18.GetControllerPwm());
                Assert.Equal("7,8", g18.GetControllerGpio());
                Assert.Equal("9,10", g18.GetHeadAdc());
                Assert.Equal("11,12", g18.GetHeadDac());
                Assert.Equal("13,14", g18.GetHeadPwm());
                Assert.Equal("15,16", g18.GetHeadGpio());
                // Each flag is written true and then false, so both states must round-trip.
                foreach (bool on in new[] { true, false })
                {
                    SetGet(g18.SetHandshakingEnable, g18.GetHandshakingEnable, on);
                    SetGet(g18.SetPromptEnable, g18.GetPromptEnable, on);
                    SetGet(g18.SetAutostartEnable, g18.GetAutostartEnable, on);
                    SetGet(g18.SetCdrhDelayEnable, g18.GetCdrhDelayEnable, on);
                }
                // After Reset the facade still sets and gets values.
                g18.Reset();
                g18.SetHeadSerialNumber("HS1");
                Assert.Equal("HS1", g18.GetHeadSerialNumber());
                // After Close a getter returns an empty string rather than throwing. Run's finally
                // then calls Close a second time, which must also not throw.
                g18.Close();
                Assert.Equal(string.Empty, g18.GetHeadSerialNumber());
            }, "?ths=41.5", "?adc=1,2", "?dac=3,4", "?pwm=5,6", "?gpio=7,8",
               "\\?adc=9,10", "\\?dac=11,12", "\\?pwm=13,14", "\\?gpio=15,16");
        }
    }
}
