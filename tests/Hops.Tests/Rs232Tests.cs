/*
 * Tests the Ralvinix.Rs232 serial classes and the PowerMax and ModeMaster drivers. Each test opens
 * a DeviceStub on a named COM port with "command=reply" pairs, and the assertions show that a
 * query sent with that command gets that reply. The stub and CommaDecimals are disposed by "using"
 * when the test ends, so no port or culture change leaks into later tests. Each test uses its own
 * port number so replies set up in one test cannot answer another.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using Ralvinix.Rs232;
using Xunit;

namespace Hops.Tests
{
    /// <summary>While alive, the current culture writes numbers as 1.234,5, as many machines do.</summary>
    public sealed class CommaDecimals : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so this holds the culture from
        /// before the switch, and Dispose puts it back.
        /// </summary>
        private readonly CultureInfo saved = CultureInfo.CurrentCulture;

        public CommaDecimals()
        {
            // InvariantCulture is read-only, so the separators can only be changed on a writable
            // clone.
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ",";
            culture.NumberFormat.NumberGroupSeparator = ".";
            // Setting CurrentCulture changes only the current thread's culture, which is the
            // thread the assertions run on.
            CultureInfo.CurrentCulture = culture;
        }

        public void Dispose() => CultureInfo.CurrentCulture = saved;
    }

    public class SerialPortTests
    {
        [Fact]
        public void QueriesParseRepliesAndNoReplyGivesDefaults()
        {
            using var comma = new CommaDecimals(); // the devices answer 2.5 wherever the program runs
            // "H2?=2a" checks that hex parsing also takes lowercase digits without a 0x prefix:
            // 0x2A is 42.
            using var stub = new DeviceStub("powermax", "COM11", "S?=hello", "I?=42", "D?=2.5", "H?=0x1F", "H2?=2a");
            var port = new SerialPort("COM11", 2400);
            Assert.Equal("hello", port.QueryString("S?\r"));
            Assert.Equal(42, port.QueryInteger("I?\r"));
            Assert.Equal(2.5, port.QueryDouble("D?\r"));
            Assert.Equal(0x1Fu, port.QueryHex("H?\r"));
            Assert.Equal(0x2Au, port.QueryHex("H2?\r"));
            // An unanswered command gives each type's default: empty string, int.MinValue, NaN or
            // 0.
            Assert.Equal(string.Empty, port.QueryString("NONE?\r"));
            Assert.Equal(int.MinValue, port.QueryInteger("NONE?\r"));
            // double.NaN.Equals(double.NaN) is true, so this Assert.Equal passes.
            Assert.Equal(double.NaN, port.QueryDouble("NONE?\r"));
            Assert.Equal(0u, port.QueryHex("NONE?\r"));
            Assert.Equal(int.MinValue, port.QueryInteger("S?\r")); // not a number
            Assert.Equal(double.NaN, port.QueryDouble("S?\r"));
            port.Close();
            // After Close, a query gives the empty default rather than throwing.
            Assert.Equal(string.Empty, port.QueryString("S?\r"));
        }
    }

    public class SerialPortManagerTests
    {
        [Fact]
        public void CallsBeforeOpenDoNothing()
        {
            // No stub serves port 99 and Open is never called, so every call below must do
            // nothing.
            var spm = SerialPortManager.Instance(99);
            spm.WriteString("X\r");
            spm.FlushInputQueue();
            spm.SetBaud(9600);
            spm.WriteBytes(new byte[] { 1 }, 1);
            spm.Close();
            Assert.Equal(string.Empty, spm.ReadString("X?\r"));
            Assert.Null(spm.ReadBytes(new byte[] { 1 }, 1, 1));
        }

        [Fact]
        public void OpenWritesReadsAndFlushes()
        {
            using var stub = new DeviceStub("powermax", "COM12", "READ?=7");
            var spm = SerialPortManager.Instance(12);
            // Instance returns the same object for the same port number.
            Assert.Same(spm, SerialPortManager.Instance(12));
            spm.Open(2400);
            spm.WriteString("CONF:WAVE 514\r");
            Assert.Equal("514", spm.ReadString("CONF:WAVE?\r"));
            spm.SetBaud(9600);
            // 14 is the byte length of "CONF:WAVE 633\r".
            spm.WriteBytes(Encoding.ASCII.GetBytes("CONF:WAVE 633\r"), 14);
            // 11 bytes of query are sent and 4 bytes are read back, so the carriage return arrives
            // with "633".
            Assert.Equal("633\r", Encoding.ASCII.GetString(spm.ReadBytes(Encoding.ASCII.GetBytes("CONF:WAVE?\r"), 11, 4)));
            spm.WriteString("CONF:WAVE?\r");
            // The reply to this query is never read. Sleeping lets it arrive, and the flush
            // discards it, so READ? gets 7 instead of a leftover 633.
            Thread.Sleep(100);
            spm.FlushInputQueue();
            Assert.Equal("7", spm.ReadString("READ?\r"));
            spm.Close();
        }
    }

    public class PowerMaxTests
    {
        [Fact]
        public void QueriesSettingsAndReading()
        {
            using var comma = new CommaDecimals();
            using var stub = new DeviceStub("powermax", "COM13", "*IDN?=Coherent, Inc - PowerMax USB - 1.0", "SYST:STAT?=0",
                "SYST:INF:TEMP?=24.5", "READ?=1.25E-3,0", "SYST:INF:SNUM?=\"0123A45\"",
                "SYST:INF:CDAT?=\"2020-01-02\"", "SYST:INF:MDAT?=\"2019-03-04\"");
            var pm = new PowerMax("COM13");
            Assert.Equal("Coherent, Inc - PowerMax USB - 1.0", pm.GetIdn());
            Assert.Equal("0", pm.GetSystemStatus());
            Assert.Equal(24.5, pm.GetSensorTemperature());
            pm.SetWavelength(514);
            Assert.Equal(514, pm.GetWavelength());
            pm.Zero();
            pm.Reset();
            Assert.Equal("1.25E-3,0", pm.Read());
            // The reply is "1.25E-3,0", and GetPower returns only the first field, parsed with a
            // point even under the comma culture.
            Assert.Equal(1.25E-3, pm.GetPower());
            // The replies are quoted, but the getters return them without the quotes.
            Assert.Equal("0123A45", pm.GetSerialNumber());
            Assert.Equal("2020-01-02", pm.GetCalibrationDate());
            Assert.Equal("2019-03-04", pm.GetManufactureDate());
            pm.Close();
        }

        [Fact]
        public void NoReadingGivesNaN()
        {
            using var stub = new DeviceStub("powermax", "COM16");
            var pm = new PowerMax("COM16");
            // The stub has no READ? entry, so GetPower gives NaN.
            Assert.Equal(double.NaN, pm.GetPower());
            pm.Close();
        }
    }

    public class PowerMaxManagerTests
    {
        [Fact]
        public void ScanWithoutPowerMaxLeavesManagerEmpty()
        {
            var pmm = PowerMaxManager.Instance;
            // No stub is alive during this test, so Scan finds no detector.
            pmm.Scan();
            Assert.Empty(pmm.ComPorts);
            Assert.Empty(pmm.DetectorSerialNumbers);
            Assert.Equal(string.Empty, pmm.ToString());
            // Lookup, Close and CloseAll on an unknown serial number return null or do nothing
            // rather than throwing.
            Assert.Null(pmm["0123A45"]);
            pmm.Close("0123A45");
            pmm.CloseAll();
        }
    }

    public class ModeMasterTests
    {
        /// <summary>
        /// Opens a ModeMaster on the stand-in at port. The stand-in answers within a millisecond, but the first query
        /// of a test process JIT-compiles .NET's serial read/write path and starts its I/O thread, which can outlast
        /// ModeMaster's 30 ms timeouts on a slow or busy machine: one query at SerialPort's 300 ms does that first.
        /// </summary>
        private static ModeMaster Open(string port)
        {
            var warm = new SerialPort(port, 2400);
            warm.QueryString("XMSQD\r\n");
            warm.Close();
            return new ModeMaster(port);
        }

        [Fact]
        public void QueriesReturnNumbers()
        {
            using var comma = new CommaDecimals();
            using var stub = new DeviceStub("modemaster", "COM14", "XMSQD=1.1", "YMSQD=1.2", "XE2W0=0.5", "YE2W0=0.6",
                "XEZ0=10", "YEZ0=-20", "XEDIVG=1.5", "YEDIVG=1.6", "EASYMMETRY=0.9", "EASTIGMATISM=0.3");
            var mm = Open("COM14");
            // The actual distances are expected to equal the XEZ0 and YEZ0 replies, 10 and -20.
            Assert.Equal(new[] { 1.1, 1.2, 0.5, 0.6, 10, -20, 10, -20, 1.5, 1.6, 0.9, 0.3 }, new[] {
                mm.GetM2X(), mm.GetM2Y(), mm.GetBeamWaistX(), mm.GetBeamWaistY(), mm.GetDistanceX(), mm.GetDistanceY(),
                mm.GetActualDistanceX(), mm.GetActualDistanceY(), mm.GetDivergenceX(), mm.GetDivergenceY(),
                mm.GetAsymmetry(), mm.GetAstigmatism() });
        }

        [Fact]
        public void ErrorRepliesThrow()
        {
            // "abc" cannot be parsed, and YE2W0 has no entry, so it gets no reply.
            using var stub = new DeviceStub("modemaster", "COM15", "XMSQD=Unknown Command", "YMSQD=NO FOCUS", "XE2W0=abc");
            var mm = Open("COM15");
            Assert.Contains("Unknown Command", Assert.Throws<Exception>(() => mm.GetM2X()).Message);
            Assert.Contains("NO FOCUS", Assert.Throws<Exception>(() => mm.GetM2Y()).Message);
            // xUnit's Assert.Throws needs the exact type, so a non-numeric reply throws
            // SystemException, while error replies and silence throw plain Exception.
            Assert.Contains("parsing", Assert.Throws<SystemException>(() => mm.GetBeamWaistX()).Message);
            Assert.Contains("No response", Assert.Throws<Exception>(() => mm.GetBeamWaistY()).Message);
        }
    }
}
