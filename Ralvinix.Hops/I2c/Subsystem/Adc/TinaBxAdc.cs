/*
 * Builds this board's ADC set on one I2C handle: the main array from LocoAdc's factory at the
 * power-supply address, plus named head and PT100 arrays.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Adc
{

    public sealed class TinaBxAdc : AbstractAdc
    {
        public TinaBxAdc(uint handle)
        {
            MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);

            HeadAdc = AbstractAdc.CreateAdcArray("Head", handle, I2cAddress.Adc.HeadBoard);

            TempAdc = AbstractAdc.CreateAdcArray("PT100", handle, I2cAddress.Adc.Pt1000);
        }

    }
}
