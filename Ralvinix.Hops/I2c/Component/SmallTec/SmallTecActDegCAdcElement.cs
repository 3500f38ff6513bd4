namespace Ralvinix.Hops.I2c.Component.SmallTec
{
    /// <summary>
    /// respresent thermistor in SmallTec head and report degC.
    /// Different section models use different Vrefs, so we must assume the caller will set Vref accordingly.
    /// </summary>
    public class SmallTecActDegCAdcElement:Ralvinix.Hops.I2c.Element.AdcElement
    {
        public SmallTecActDegCAdcElement(string text, Ralvinix.Hops.I2c.Element.IAdc adc)
            : base(text, adc)
        {
            Format = "0.000";
        }

        /// <summary>
        /// Default until SetVref is called; read on every conversion, so a change applies to the
        /// next reading.
        /// </summary>
        double vRef = 2.5;
        public void SetVref(double vRef)
        {
            this.vRef = vRef;
        }

        protected override double CodeToValue(double code)
        {
            double voltAtAdc = 5.0 * code / Adc.Levels;
            // With vRef 2.5 and 2.5 V at the ADC, resistance is 2495 ohm.
            double resistance = 2495.0 * vRef / voltAtAdc; // Look at the schematic to clear that
            return Ralvinix.Common.Thermistor.OhmToDegC(resistance);
        }
    }
}
