using System.Linq;

namespace Ralvinix.Hops.I2c.Element
{
    /// <summary>
    /// Read scales by the highest code, Levels minus one. For example, code 2048 of 4096 levels
    /// gives 2048 / 4095 × 100 ≈ 50.01%.
    /// </summary>
    public interface IAdc
    {
        /// <summary>
        /// Returns the number of reference levels used by the ADC.
        /// For example, an ADC reference level code ranges from
        /// 0 to 4095 for an ADC with 4096 reference levels (aka 12-bit).
        /// An ADC reference level code is a unique code within the ADC's range.
        /// </summary>
        uint Levels { get; }

        /// <summary>
        /// Converts an ADC reference level code ordinal (aka 12-bit numeral) to a real number in percent:
        /// For a 4096-level device, 0 is 0.00% and 4095 is 100.00%.
        /// </summary>
        double Read();
    }
}
