using System;
using System.IO;
using HOPS_Data_Logger;
using Xunit;

namespace Hops.Tests
{
    public class DataLoggerTests
    {
        private static readonly string Log = Path.Combine(Path.GetTempPath(), "hops_data_logger_test.log");

        [Theory]
        [InlineData("g18.seed", null, "Head Hours (hr)=1234.5000", "FAP Hours (hr)=567.2500", "Detector Power (W)=0.0000", "Controller Current (A)=30.1250", "Resonator Temp (degC)=25.5000",
            "OPS Temp (degC)=30.6000", "OPS Drive (V)=1.7000", "Legacy Fault (hex)=0X0012", "Head Fault Latch (hex)=0X0000009A",
            "LDD Output (adc)=101", "FAP Temp Drive (adc)=114", "Controller GPIOG (hex)=10", "A Temp Sense (adc)=401",
            "Head GPIOC (hex)=1C", "Annotation=#")]
        [InlineData("g18.seed", "COM43", "Detector Power (W)=3.2500", "Resonator Temp (degC)=25.5000")]
        [InlineData("microx.seed", null, "Head Hours (hr)=321.5000", "Controller Power (W)=0.4950", "Heat Sink Temp (degC)=35.5000",
            "Etalon Drive (V)=2.5000", "Legacy Fault (hex)=0X0021", "Head Fault (hex)=0X00000043", "A Temp Sense (adc)=401",
            "Microcontroller Temp Sense (adc)=408", "Head GPIOD (hex)=1D", "Annotation=#")]
        public void LogsHeaderAndOneLinePerSampleWithTheReadingsInTheirColumns(string seed, string meterPort, params string[] columns)
        {
            using var laser = new DeviceStub("laser", "COM41", File.ReadAllLines(Path.Combine(DeviceStub.RepoRoot, "stubs", "rs232", seed)));
            using var meter = meterPort == null ? null : new DeviceStub("powermax", meterPort, "READ?=3.25");
            string[] args = meterPort == null ? new[] { "COM41", "3", "0", Log } : new[] { "COM41", "3", "0", Log, meterPort };
            Assert.Equal(0, Program.Main(args));
            string[] lines = File.ReadAllLines(Log);
            Assert.Equal(4, lines.Length);
            string[] header = lines[0].Split('\t');
            Assert.StartsWith("Sample (G18.1)", lines[0]);
            for (int row = 1; row < lines.Length; row++)
            {
                string[] cells = lines[row].Split('\t');
                Assert.Equal(header.Length, cells.Length);
                Assert.Equal(row.ToString(), cells[0]);
                foreach (string column in columns)
                {
                    string[] pair = column.Split('=');
                    Assert.Contains(pair[0], header);
                    Assert.Equal(pair[1], cells[Array.IndexOf(header, pair[0])]);
                }
            }
        }

        [Theory]
        [InlineData("?htype=TT", "3")]  // a TinyTina is no head type of the logger
        [InlineData("?htype=G18", "x")] // wrong arguments: the usage
        public void RefusesWithNonZeroExitAndNoLog(string seed, string samples)
        {
            using var laser = new DeviceStub("laser", "COM44", seed);
            File.Delete(Log);
            Assert.NotEqual(0, Program.Main(new[] { "COM44", samples, "0", Log }));
            Assert.False(File.Exists(Log));
        }
    }
}
