using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    public sealed class TinaAxAdc : AbstractAdc
    {
        public TinaAxAdc(uint handle)
        {
            // Main ADCs (s/b 9) on main logic board
            MainAdc = LocoAdc.CreateMainAdcArray(handle, 0x90);
            // Head ADCs (s/b 4)
            HeadAdc = CreateAdcArray("Head", handle, 0x94);
            // Temp ADCs (s/b 10)
            TempAdc = CreateAdcArray("PT100", handle, 0x96);
        }
    }
}
