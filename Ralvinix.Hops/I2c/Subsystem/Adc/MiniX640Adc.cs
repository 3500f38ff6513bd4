/*
 * Fills the ADC subsystem with a LocoAdc main array at the power supply address and a MiniXAxAdc
 * head array at the head board address.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc {

    public sealed class MiniX640Adc : AbstractAdc {
        public MiniX640Adc(uint handle) {
            MainAdc = LocoAdc.CreateMainAdcArray(handle, I2cAddress.Adc.PowerSupply);
            HeadAdc = MiniXAxAdc.CreateHeadAdcArray(handle, I2cAddress.Adc.HeadBoard);
        }
    }
}
