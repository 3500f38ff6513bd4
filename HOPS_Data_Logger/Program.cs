/*
 * Command-line logger: it checks the arguments, asks the laser on the given port for its system
 * type and picks the matching sample class. It then takes the requested number of samples at a
 * fixed interval and writes each tab-separated line to both the log file and the console. An
 * optional fifth argument names a meter port whose reading replaces the detector power. Exit code
 * 1 means bad arguments, 2 an unrecognized head and 0 success.
 */
using System;
using System.IO;
using System.Threading;
using Ralvinix.Hops.Ascii;
using Ralvinix.Hops.Facade;
using Ralvinix.Rs232;

namespace HOPS_Data_Logger
{
    public class Program
    {
        public static int Main(string[] args)
        {
            int samples;
            double seconds;
            // Needs exactly four or five arguments, at least 1 sample and at least 0 seconds;
            // samples "0" or seconds "-1" stop here, before any port is opened.
            if (args.Length < 4 || args.Length > 5 || !int.TryParse(args[1], out samples) || !double.TryParse(args[2], out seconds) || samples < 1 || seconds < 0)
            {
                Console.WriteLine("Usage: HOPS_Data_Logger LASER_PORT SAMPLES SECONDS LOG_FILE [POWERMAX_PORT]");
                return 1;
            }
            G18 laser = new G18(args[0]);
            HeadType headType;
            switch (laser.GetLaserSystemType())
            {
                case LaserSystemType.G18:
                    headType = HeadType.G18;
                    break;
                case LaserSystemType.MicroX:
                    headType = HeadType.MicroX;
                    break;
                default:
                    headType = HeadType.Unknown;
                    break;
            }
            // Returns before the log file is created, so an unknown head leaves no log behind.
            if (headType == HeadType.Unknown)
            {
                Console.WriteLine("Unknown head type: " + laser.GetHeadType());
                laser.Close();
                return 2;
            }
            DataSample sample = (headType == HeadType.G18) ? (DataSample)new G18DataSample() : new MicroXDataSample();
            PowerMax meter = (args.Length > 4) ? new PowerMax(args[4]) : null;
            DateTime start = DateTime.Now;
            // AutoFlush puts each line in the file as soon as it is written, so the file can be
            // read while the loop sleeps.
            using (StreamWriter log = new StreamWriter(args[3]) { AutoFlush = true })
            {
                log.WriteLine(sample.GetHeaderLine());
                Console.WriteLine(sample.GetHeaderLine());
                for (int i = 1; i <= samples; i++)
                {
                    // Sleeps only between samples: 3 samples at 10 seconds wait twice, 20 seconds
                    // in all.
                    if (i > 1)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(seconds));
                    }
                    sample.ReadLaserForTimer(laser);
                    if (meter != null)
                    {
                        sample.DetectorPowerWatts = meter.GetPower();
                    }
                    string line = sample.GetDataLine(i, (DateTime.Now - start).TotalHours);
                    log.WriteLine(line);
                    Console.WriteLine(line);
                }
            }
            laser.Close();
            if (meter != null)
            {
                meter.Close();
            }
            return 0;
        }
    }
}
