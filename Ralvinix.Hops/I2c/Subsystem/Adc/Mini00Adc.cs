/*
 * Wires the main ADC array to the power supply address and the head ADC array to the head board
 * address.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc {

    public sealed class Mini00Adc : AbstractAdc {
        public Mini00Adc(uint handle) {
            MainAdc = PoquitoMainAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
            HeadAdc = PoquitoMezzanineAdc.CreateHeadAdcArray(handle, I2cAddress.Adc.HeadBoard);
        }
    }
}
