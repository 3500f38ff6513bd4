/*
 * Holds one sample's laser readings as settable properties; the header text, the data-line text
 * and the readings themselves come from a subclass per head type. Program makes one instance for
 * the whole run. For each sample it calls ReadLaserForTimer, may then overwrite DetectorPowerWatts
 * with a meter reading, and formats the line with GetDataLine. A property that no step sets in a
 * later sample keeps its earlier value.
 */
using System;
using Ralvinix.Hops.Facade;

namespace HOPS_Data_Logger
{
    abstract class DataSample
    {
        public DateTime DateTime { get; set; }
        public CurrentPowerMode Mode { get; set; }
        public double Command { get; set; }
        public double ElapsedHours { get; set; }
        public double HeadHours { get; set; }
        public double FapHours { get; set; }
        public double ControllerUptime { get; set; }
        public double HeadUptime { get; set; }
        public double DetectorPowerWatts { get; set; }
        public double ControllerPowerWatts { get; set; }
        public double ControllerCurrentAmps { get; set; }
        public double MainTempDegC { get; set; }
        public double BrfTempDegC { get; set; }
        public double ShgTempDegC { get; set; }
        public double ThgTempDegC { get; set; }
        public double EtalonTempDegC { get; set; }
        public double Fap1TempDegC { get; set; }
        public double Fap2TempDegC { get; set; }
        public double OpsTempDegC { get; set; }
        public double HeatSinkTempDegC { get; set; }
        public double MainDriveVolt { get; set; }
        public double BrfDriveVolt { get; set; }
        public double ShgDriveVolt { get; set; }
        public double ThgDriveVolt { get; set; }
        public double EtalonDriveVolt { get; set; }
        public double FapDriveVolt { get; set; }
        public double OpsDriveVolt { get; set; }
        public ushort LegacyFault { get; set; }
        public uint ControllerFault { get; set; }
        public uint ControllerFaultLatch { get; set; }
        public uint HeadFault { get; set; }
        public uint HeadFaultLatch { get; set; }
        public string ControllerAdc { get; set; }
        public string ControllerDac { get; set; }
        public string ControllerPwm { get; set; }
        public string ControllerGpio { get; set; }
        public string HeadAdc { get; set; }
        public string HeadDac { get; set; }
        public string HeadPwm { get; set; }
        public string HeadGpio { get; set; }
        public string Annotation { get; set; }

        /// <summary>
        /// Program writes this once before the first sample. The tests split it and every data line
        /// on tabs and expect the same number of cells in each, with the sample number first.
        /// </summary>
        public abstract string GetHeaderLine();

        /// <summary>
        /// sampleCount runs from 1 up to the requested count; totalHours is the wall-clock time
        /// since Program started, e.g. 0.5 after 30 minutes.
        /// </summary>
        public abstract string GetDataLine(int sampleCount, double totalHours);

        /// <summary>
        /// Reads what every head type logs; the subclasses read their own readings after it.
        /// The uptimes have no command in the facades, so nothing is read here.
        /// </summary>
        public virtual void ReadLaserForTimer(ILaserFacade facade)
        {
        }
    }
}
