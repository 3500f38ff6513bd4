using System.Linq;

namespace Ralvinix.Hops.I2c.Element
{
    /// <summary>
    /// MaxLevel, unlike IAdc.Levels, is the highest code itself and an int: a 12-bit DAC reports
    /// 4095, not 4096.
    /// </summary>
    public interface IDac
    {
        /// <summary>
        /// Returns the maximum reference level code for the digital-to-analog converter.
        /// The minimum reference level code is always zero.
        /// The total number of possible reference level codes is the maximum reference level code plus one.
        /// 
        /// For example, a 16-bit DAC has a maximum reference level code of 65535, and a total of 65536 reference level codes.
        /// A 12-bit DAC has a maximum reference level code of 4095, and a total of 4096 reference level codes.
        /// </summary>
        int MaxLevel { get; }

        /// <summary>
        /// Reads the current reference level status of the digital-to-analog converter.
        /// </summary>
        /// <returns>A reference level status in percent (i.e., in the range from 0.00 to 100.00).
        /// For example, 0.00% corresponds to reference level code 0, and 100.00% corresponds to the maximum reference level code.
        /// </returns>
        double ReadOutput();

        /// <summary>
        /// Changes the current reference level status of the digital-to-analog converter.
        /// </summary>
        /// <param name="code">A reference level command in percent (i.e., in the range from 0.00 to 100.00).
        /// For example, 0.00% corresponds to reference level code 0, and 100.00% corresponds to the maximum reference level code.
        /// </param>
        void WriteOutput(double code);

        /// <summary>
        /// Reads the current reference level command of the digital-to-analog converter.
        /// </summary>
        /// <returns>A reference level command in percent (i.e., in the range from 0.00 to 100.00).
        /// For example, 0.00% corresponds to reference level code 0, and 100.00% corresponds to the maximum reference level code.
        /// </returns>
        double ReadMemory();

        /// <summary>
        /// Commands the digital-to-analog converter to a different reference level.
        /// </summary>
        /// <param name="code">A reference level command in percent (i.e., in the range from 0.00 to 100.00).
        /// For example, 0.00% corresponds to reference level code 0, and 100.00% corresponds to the maximum reference level code.
        /// </param>
        void WriteMemory(double code);
    }
}
