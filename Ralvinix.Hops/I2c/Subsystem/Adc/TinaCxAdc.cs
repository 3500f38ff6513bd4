namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    using Ralvinix.Hops.I2c.Element;

    /// <summary>
    /// I2C ADC for Tina-Cx; it has a different Address.
    /// </summary>
    public sealed class TinaCxAdc : AbstractAdc
    {
        #region Constructors

        public TinaCxAdc(uint handle)
        {
            MainAdc = LocoAdc.CreateMainAdcArray(handle, 0x90);
            HeadAdc = AbstractAdc.CreateAdcArray("Head", handle, 0x94);
            TempAdc = AbstractAdc.CreateAdcArray("PT100", handle, 0x96);
        }
        #endregion
    }
}
