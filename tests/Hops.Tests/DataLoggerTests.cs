/*
 * End-to-end tests that run the logger's Main against serial device stubs, each running as a
 * separate process and seeded with KEY=VALUE replies. The first theory takes three samples with no
 * wait and checks every expected column by its header name. The second checks that bad arguments
 * or an unrecognized head give a nonzero exit and no log. The last checks that a line reaches the
 * file before the next sample is taken. All of them share one temp log path.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using HOPS_Data_Logger;
using Xunit;

namespace Hops.Tests
{
    public class DataLoggerTests
    {
        /// <summary>
        /// Shared by every test here; xUnit does not run the tests of one class in parallel, so
        /// they never overlap on this file.
        /// </summary>
        private static readonly string Log = Path.Combine(Path.GetTempPath(), "hops_data_logger_test.log");

        [Theory]
        [InlineData("g18.seed", null, "Head Hours (hr)=1234.5000", "FAP Hours (hr)=567.2500", "Controller Uptime (s)=0.0000",
            "Head Uptime (s)=0.0000", "Detector Power (W)=0.0000", "Controller Power (W)=10.2500", "Controller Current (A)=30.1250",
            "Resonator Temp (degC)=25.5000", "BRF Temp (degC)=40.1000", "SHG Temp (degC)=150.2000", "THG Temp (degC)=60.3000",
            "Etalon Temp (degC)=45.4000", "FAP1 Temp (degC)=25.1000", "FAP2 Temp (degC)=25.2000", "OPS Temp (degC)=30.6000",
            "Resonator Drive (V)=1.1000", "BRF Drive (V)=1.2000", "SHG Drive (V)=1.3000", "THG Drive (V)=1.4000",
            "Etalon Drive (V)=1.5000", "FAP Drive (V)=1.6000", "OPS Drive (V)=1.7000", "Legacy Fault (hex)=0X0012",
            "Controller Fault (hex)=0X00000034", "Controller Fault Latch (hex)=0X00000056", "Head Fault (hex)=0X00000078",
            "Head Fault Latch (hex)=0X0000009A", "LDD Output (adc)=101", "LDD Current Sense (adc)=102",
            "LDD Supply Command (adc)=103", "LDD Power/Current Setpoint (adc)=104", "LDD Current Limit (adc)=105",
            "LDD Power Limit (adc)=106", "OPS Temp Command (adc)=107", "FAP Temp Command (adc)=108", "Photodiode (adc)=109",
            "FAP1 Temp Sense (adc)=110", "FAP2 Temp Sense (adc)=111", "OPS Temp Sense (adc)=112", "OPS Temp Drive (adc)=113",
            "FAP Temp Drive (adc)=114", "Controller DAC1 (dac)=201", "Controller DAC2 (dac)=202", "Current Limit PWM (%)=31",
            "Power Limit PWM (%)=32", "OPS Drive PWM (%)=33", "FAP Drive PWM (%)=34", "Fan Drive PWM (%)=35",
            "Controller GPIOA (hex)=0A", "Controller GPIOB (hex)=0B", "Controller GPIOC (hex)=0C", "Controller GPIOD (hex)=0D",
            "Controller GPIOE (hex)=0E", "Controller GPIOF (hex)=0F", "Controller GPIOG (hex)=10", "A Temp Sense (adc)=401",
            "B Temp Sense (adc)=402", "C Temp Sense (adc)=403", "D Temp Sense (adc)=404", "Photodiode (adc)=405",
            "Resonator Temp Sense (adc)=406", "V32P5 Thermistor Reference (adc)=407", "Head DAC1 Output (dac)=501",
            "Head DAC2 Output (dac)=502", "A Heater PWM (%)=61", "B Heater PWM (%)=62", "C Heater PWM (%)=63",
            "D Heater PWM (%)=64", "Head GPIOA (hex)=1A", "Head GPIOB (hex)=1B", "Head GPIOC (hex)=1C", "Annotation=#")]
        [InlineData("g18.seed", "COM43", "Detector Power (W)=3.2500", "Resonator Temp (degC)=25.5000")]
        [InlineData("microx.seed", null, "Head Hours (hr)=321.5000", "Controller Power (W)=0.4950", "Heat Sink Temp (degC)=35.5000",
            "Etalon Drive (V)=2.5000", "Legacy Fault (hex)=0X0021", "Head Fault (hex)=0X00000043", "A Temp Sense (adc)=401",
            "Microcontroller Temp Sense (adc)=408", "Head GPIOD (hex)=1D", "Annotation=#")]
        public void LogsHeaderAndOneLinePerSampleWithTheReadingsInTheirColumns(string seed, string meterPort, params string[] columns)
        {
            using var laser = new DeviceStub("laser", "COM41", File.ReadAllLines(Path.Combine(DeviceStub.RepoRoot, "stubs", "rs232", seed)));
            // A using declaration on null is allowed and disposes nothing, so the meter stub
            // exists only when a port is given.
            using var meter = meterPort == null ? null : new DeviceStub("powermax", meterPort, "READ?=3.25");
            // Three samples at zero seconds, so Main never sleeps; the fifth argument is passed
            // only when a meter is stubbed.
            string[] args = meterPort == null ? new[] { "COM41", "3", "0", Log } : new[] { "COM41", "3", "0", Log, meterPort };
            Assert.Equal(0, Program.Main(args));
            string[] lines = File.ReadAllLines(Log);
            // One header line plus one line per sample.
            Assert.Equal(4, lines.Length);
            string[] header = lines[0].Split('\t');
            Assert.StartsWith("Sample (G18.1)", lines[0]);
            for (int row = 1; row < lines.Length; row++)
            {
                string[] cells = lines[row].Split('\t');
                Assert.Equal(header.Length, cells.Length);
                Assert.Equal(row.ToString(), cells[0]);
                // Pairs each header name with its cell as "name=cell" so an expected column is
                // matched exactly. A name that occurs twice, such as "Photodiode (adc)" with 109
                // and 405, matches either cell.
                string[] named = header.Zip(cells, (name, cell) => name + "=" + cell).ToArray();
                foreach (string column in columns) Assert.Contains(column, named);
            }
        }

        /// <summary>
        /// Exit 2 means an unrecognized head type and exit 1 the usage text; both return before the
        /// log file is opened.
        /// </summary>
        [Theory]
        [InlineData("?htype=TT", "3", "0", 2)]  // a TinyTina is no head type of the logger
        [InlineData("?htype=G18", "x", "0", 1)] // wrong arguments: the usage
        [InlineData("?htype=G18", "0", "0", 1)]
        [InlineData("?htype=G18", "2", "-1", 1)]
        public void RefusesWithNonZeroExitAndNoLog(string seed, string samples, string seconds, int exit)
        {
            using var laser = new DeviceStub("laser", "COM44", seed);
            // Deleting first makes the existence check below reflect this run only.
            File.Delete(Log);
            Assert.Equal(exit, Program.Main(new[] { "COM44", samples, seconds, Log }));
            Assert.False(File.Exists(Log));
        }

        [Fact]
        public void EachLineIsInTheLogOnceItIsPrinted()
        {
            using var laser = new DeviceStub("laser", "COM45", "?htype=G18");
            File.Delete(Log);
            // Runs Main in the background so the test can watch the file while Main sleeps two
            // seconds before the second sample.
            Task<int> run = Task.Run(() => Program.Main(new[] { "COM45", "2", "2", Log }));
            string[] lines = { };
            // Polls every 20 ms until the header and the first data line are in the file, or until
            // Main has finished.
            while (!run.IsCompleted && lines.Length < 2)
            {
                Thread.Sleep(20);
                if (File.Exists(Log)) lines = File.ReadAllLines(Log);
            }
            // Passes only if the first data line was readable while Main was still waiting, which
            // AutoFlush makes possible.
            Assert.False(run.IsCompleted); // still waiting for the second sample
            Assert.StartsWith("1\t", lines[1]);
            Assert.Equal(0, run.Result);
        }
    }
}
