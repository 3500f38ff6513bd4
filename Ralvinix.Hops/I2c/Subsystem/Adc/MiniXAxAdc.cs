/*
 * Sets up the ADC subsystem with a main bank from LocoAdc's builder at the power-supply address
 * and a labelled head bank at the head-board address. The temperature bank stays as the base
 * allocated it.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
  public sealed class MiniXAxAdc : AbstractAdc
  {
    #region Constructors

    public MiniXAxAdc(uint handle)
    {
      MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
      HeadAdc = CreateHeadAdcArray(handle, I2cAddress.Adc.HeadBoard);
    }
    #endregion

    #region Public Class Methods

    public static AdcElement[] CreateHeadAdcArray(uint handle, byte i2cAddress)
    {
      AdcElement[] elementArray = new AdcElement[8];
      for (byte i = 0; i < elementArray.Length; ++i)
      {
        // Channel i takes label text[i], so text must hold at least eight entries. The
        // two-argument AdcElement constructor reports raw codes.
        elementArray[i] = new AdcElement(text[i], new Ads7828Adc(handle, i2cAddress, i));
      }
      return elementArray;
    }
    #endregion

    #region Private Fields

    private static string[] text = new string[]
    {
      "ADC MiniX Head 0 LBO Temp Act",
      "ADC MiniX Head 1 LBO Drive",
      "ADC MiniX Head 2 BRF Temp Act",
      "ADC MiniX Head 3 BRF Drive",
      "ADC MiniX Head 4 LBO VRef1",
      "ADC MiniX Head 5 BRF VRef1",
      "ADC MiniX Head 6 Power Act",
      "ADC MiniX Head 7 Analog Ground"
    };
    #endregion
  }
}
