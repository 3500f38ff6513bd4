using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc {

    public sealed class MiniX640Adc : AbstractAdc {
        public MiniX640Adc(uint handle) {
            MainAdc = LocoAdc.CreateMainAdcArray(handle, 0x90);
            HeadAdc = MiniXAxAdc.CreateHeadAdcArray(handle, 0x94);
        }
    }
}
