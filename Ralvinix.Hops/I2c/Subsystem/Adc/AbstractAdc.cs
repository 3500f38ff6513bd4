/*
 * Base for ADC subsystems with three banks of eight AdcElement channels: main, head and
 * temperature. The constructor allocates each bank as an array of eight nulls, and subclasses
 * replace the banks their hardware has. AddElements appends the base subsystem's elements, a
 * header, then the main, head and temperature entries in that order. CreateAdcArray builds a bank
 * of Ads7828 channels that share one handle and address.
 */
using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.I2c;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
  public abstract class AbstractAdc : AbstractSubsystem
  {
    #region Constructors

    public AbstractAdc()
    {
      MainAdc = new AdcElement[8];
      HeadAdc = new AdcElement[8];
      TempAdc = new AdcElement[8];
    }

    #endregion

    #region Properties

    /// <summary>
    /// The main ADC
    /// </summary>
    public AdcElement[] MainAdc
    {
      get;
      protected set;
    }

    /// <summary>
    /// The laser head ADC
    /// </summary>
    public AdcElement[] HeadAdc
    {
      get;
      protected set;
    }

    /// <summary>
    /// The temperature ADC
    /// </summary>
    public AdcElement[] TempAdc
    {
      get;
      protected set;
    }

    #endregion


    #region AbstractSubsystem Members

    public override void AddElements(ref List<PrimitiveElement> list)
    {
      base.AddElements(ref list);

      Add(new DummyElement("********** ADC **********"), ref list);

      // Each loop indexes eight entries, so a replacement bank shorter than eight throws
      // IndexOutOfRangeException. A bank that was never replaced passes eight nulls.
      for (int i = 0; i < 8; ++i)
      {
        Add(MainAdc[i], ref list);
      }

      for (int i = 0; i < 8; ++i)
      {
        Add(HeadAdc[i], ref list);
      }

      for (int i = 0; i < 8; ++i)
      {
        Add(TempAdc[i], ref list);
      }
    }
    #endregion

    #region Protected Methods

    protected static AdcElement[] CreateAdcArray(string name, uint handle, byte i2cAddress)
    {
      AdcElement[] elementArray = new AdcElement[8];
      for (byte i = 0; i < elementArray.Length; ++i)
      {
        // Example: name "Main" and channel 3 give "ADC Main 3".
        string description = string.Format("ADC {0} {1}", name, i);
        IAdc adc = new Ads7828Adc(handle, i2cAddress, i);
        elementArray[i] = new AdcElement(description, adc);
      }
      return elementArray;
    }

    #endregion
  }
}
