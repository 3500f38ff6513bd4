using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    /// ADC class for Tina harmonic (and DeepUV) modules.
    /// - 9 Main ADCs (water, etc.)
    /// - 6 Temp ADCs for PT100 sensors.
    /// The Tina harmonic boards have two inputs to channel 3 of the STM32's ADC module. 
    /// The first ADC (shared) goes to JP103. 
    /// The second ADC (channel 3) uses the external PT100 RTD on the optics enclosure.
    public sealed class TinaDxAdc : AbstractAdc
    {
        /// Create and initialize private variables.
        /// handle device handle.
        public TinaDxAdc(uint handle)
        {
            // Main ADCs (s/b 9) on main logic board
            MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
            // Head ADCs (s/b 0)
            // Temp ADCs (s/b 6)
            TempAdc = CreateAdcArray("PT100", handle, I2cAddress.Adc.Pt1000);
        }
    }
}
