namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    using Ralvinix.Hops.I2c.Element;

    /// <summary>
    /// I2C ADC for G10-Ax; it has a different Address.
    /// </summary>
    public sealed class G10AxAdc : AbstractAdc
    {
        #region Constructors

        /// <summary>
        /// Reuses the LoCo main channel layout and labels; this constructor sets no head ADC.
        /// </summary>
        public G10AxAdc(uint handle)
        {
            MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
            TempAdc = AbstractAdc.CreateAdcArray("PT100", handle, I2cAddress.Adc.Pt1000);
        }
        #endregion
    }
}
