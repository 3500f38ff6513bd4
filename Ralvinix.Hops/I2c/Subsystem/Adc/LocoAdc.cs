/*
 * Sets up the eight-channel main ADC of the LoCo controller. It also offers a helper that other
 * board types reuse to build the same labelled channels at a given I2C address.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    using Ralvinix.Hops.I2c.Element;

    /// <summary>
    /// I2C ADC on the LoCo controller board.
    /// </summary>
    public sealed class LocoAdc : AbstractAdc
    {
        #region Constructors

        public LocoAdc(uint handle)
        {
            MainAdc = CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
        }

        #endregion

        private static string[] text = new string[]
        {
            "ADC LoCo 0 LDD Current Act",
            "ADC LoCo 1 LDD Current Cmd",
            "ADC LoCo 2 Main Temp Act",
            "ADC LoCo 3 Main Temp Drive",
            "ADC LoCo 4 Current or Power Cmd",
            "ADC LoCo 5 Power Act Alt",
            "ADC LoCo 6 +5V Reference",
            "ADC LoCo 7 Analog Ground"
        };

        /// <summary>
        /// Creates one element for each ADS7828 channel 0–7 and labels channel i with text[i], so
        /// the array size and the text table must both stay at eight.
        /// </summary>
        public static AdcElement[] CreateMainAdcArray(uint handle, byte i2cAddress)
        {
            AdcElement[] result = new AdcElement[8];
            for (byte i = 0; i < result.Length; i++)
            {
                result[i] = new AdcElement(text[i], new Ads7828Adc(handle, i2cAddress, i));
            }
            return result;
        }
    }
}
