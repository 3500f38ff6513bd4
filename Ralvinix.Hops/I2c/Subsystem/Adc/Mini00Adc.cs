using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Adc {

    public sealed class Mini00Adc : AbstractAdc {
        public Mini00Adc(uint handle) {
            MainAdc = PoquitoMainAdc.CreateMainAdcArray(handle, 0x90);
            HeadAdc = PoquitoMezzanineAdc.CreateHeadAdcArray(handle, 0x94);
        }
    }
}
