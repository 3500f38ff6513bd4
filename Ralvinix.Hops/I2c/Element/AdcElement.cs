/*
 * Wraps an IAdc channel as a list element that turns raw codes into scaled values. Read fetches a
 * code, and CodeToValue multiplies it by FullScale and divides by the converter's Levels.
 */
using System;

namespace Ralvinix.Hops.I2c.Element
{
  public class AdcElement : PrimitiveElement
  {
    public AdcElement(string description, IAdc adc, Double fullScale)
    {
      Adc = adc;
      Description = description;
      Format = "0.000";
      FullScale = fullScale;
    }

    public AdcElement(string description, IAdc adc, string format)
    {
      Adc = adc;
      Description = description;
      Format = format;
      FullScale = adc.Levels;
    }

    public AdcElement(string description, IAdc adc)
    {
      Adc = adc;
      Description = description;
      Format = "0";
      FullScale = adc.Levels;
    }

    public Double FullScale { get; set; }

    protected IAdc Adc
    {
      get;
      set;
    }

    public Double Read()
    {
      return CodeToValue(Adc.Read());
    }

    protected virtual Double CodeToValue(Double code)
    {
      // Example: with Levels 4096 and FullScale 100, code 2048 gives 50. Constructors without a
      // full scale set FullScale to Levels, so the value equals the raw code.
      return (code * FullScale) / Adc.Levels;
    }
  }
}
