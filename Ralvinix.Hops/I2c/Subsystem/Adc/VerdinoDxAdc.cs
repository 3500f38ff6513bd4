using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc
{
    /// ADC class for Verdino harmonic (and DeepUV) and Verdino Pump module.
    /// - 9 Main ADCs (water, etc.)
    /// - 6 Temp ADCs for PT100 sensors.
    public sealed class VerdinoDxAdc : AbstractAdc
    {
        /// Create and initialize private variables.
        /// handle device handle.
        public VerdinoDxAdc(uint handle)
        {
            // Main ADCs (s/b 9) on main logic board
            MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
            // Head ADCs (s/b 0)
            // Temp ADCs (s/b 6)
            TempAdc = CreateAdcArray("PT100", handle, I2cAddress.Adc.Pt1000);
        }
    }
}
