/*
 * Wraps one ADC channel as a drive-voltage reading scaled to a caller-given full-scale voltage.
 */
namespace Ralvinix.Hops.I2c.Component.MainTec
{
    using Ralvinix.Hops.I2c.Element;

    public class MainTecDriveV : AdcElement
    {
        public MainTecDriveV(string text, IAdc adc, double fullScaleVolts) : base(text, adc, fullScaleVolts)
        {
        }
    }
}
