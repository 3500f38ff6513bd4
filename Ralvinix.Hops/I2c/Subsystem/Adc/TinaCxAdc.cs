/*
 * Builds three ADC arrays for Tina-Cx: the LoCo-style main array at the power-supply address, plus
 * head and PT100 arrays made by the shared helper, each labelled with its prefix.
 */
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
            MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
            HeadAdc = AbstractAdc.CreateAdcArray("Head", handle, I2cAddress.Adc.HeadBoard);
            TempAdc = AbstractAdc.CreateAdcArray("PT100", handle, I2cAddress.Adc.Pt1000);
        }
        #endregion
    }
}
