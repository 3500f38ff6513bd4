/*
 * Sets up the ADC on the Poquito mezzanine board as the head ADC array, with one labelled element
 * per converter channel.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    using Ralvinix.Hops.I2c.Element;

    /// <summary>
    /// I2C ADC for Poquito on the mezzanine board with the optics and head.
    /// </summary>
    public sealed class PoquitoMezzanineAdc : AbstractAdc
    {
        #region Constructors

        public PoquitoMezzanineAdc(uint handle)
        {
            HeadAdc = CreateHeadAdcArray(handle, I2cAddress.Adc.HeadBoard);
        }

        #endregion

        private static string[] text = new string[]
        {
            "ADC Mezzanine 0 LBO Temp Act",
            "ADC Mezzanine 1 LBO Drive",
            "ADC Mezzanine 2 BRF Temp Act",
            "ADC Mezzanine 3 BRF Drive",
            "ADC Mezzanine 4 LBO VRef1",
            "ADC Mezzanine 5 BRF VRef1",
            "ADC Mezzanine 6 Main Temp Act",
            "ADC Mezzanine 7 Main Temp Drive"
        };

        /// <summary>
        /// Follows the same pattern as the LoCo main array: channel i of the ADS7828 at the given
        /// address gets label text[i]. The label table must therefore list eight entries in channel
        /// order.
        /// </summary>
        public static AdcElement[] CreateHeadAdcArray(uint handle, byte i2cAddress)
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
