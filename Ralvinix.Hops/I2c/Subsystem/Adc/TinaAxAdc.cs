using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    /// <summary>
    /// Builds the same three arrays as TinaBxAdc and TinaCxAdc: main, head and PT100.
    /// </summary>
    public sealed class TinaAxAdc : AbstractAdc
    {
        public TinaAxAdc(uint handle)
        {
            // Main ADCs (s/b 9) on main logic board
            MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
            // Head ADCs (s/b 4)
            HeadAdc = CreateAdcArray("Head", handle, I2cAddress.Adc.HeadBoard);
            // Temp ADCs (s/b 10)
            TempAdc = CreateAdcArray("PT100", handle, I2cAddress.Adc.Pt1000);
        }
    }
}
