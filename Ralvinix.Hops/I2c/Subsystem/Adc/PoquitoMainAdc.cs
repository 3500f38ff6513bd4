/*
 * Sets up the ADC subsystem with only a main bank at the power-supply address. The head and
 * temperature banks stay as the base allocated them.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
  public sealed class PoquitoMainAdc : AbstractAdc
  {
    #region Public Class Methods

    public PoquitoMainAdc(uint handle)
    {
      MainAdc = CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
    }

    /// <summary>
    /// Builds eight Ads7828 channels at one address and labels channel i with text[i]. Each element
    /// reports raw codes, because the two-argument AdcElement constructor sets FullScale to Levels.
    /// </summary>
    public static AdcElement[] CreateMainAdcArray(uint handle, byte i2cAddress)
    {
      AdcElement[] elementArray = new AdcElement[8];
      for (byte i = 0; i < elementArray.Length; ++i)
      {
        elementArray[i] = new AdcElement(text[i], new Ads7828Adc(handle, i2cAddress, i));
      }
      return elementArray;
    }

    #endregion

    #region Private Fields

    private static string[] text = new string[]
    {
      "ADC Main 0 LDD Current Act",
      "ADC Main 1 LDD Current Cmd",
      "ADC Main 2 Power",
      "ADC Main 3 Current/Power*",
      "ADC Main 4 Soft Start 1 (currentLimit max)",
      "ADC Main 5 Soft Start 2 (power max)",
      "ADC Main 6 +5V Reference",
      "ADC Main 7 Analog Ground"
    };

    #endregion
  }
}
