namespace Ralvinix.Hops.I2c.Subsystem.Adc
{

    public sealed class TinaBxAdc : AbstractAdc
    {
        public TinaBxAdc(uint handle)
        {
            MainAdc = LocoAdc.CreateMainAdcArray(handle, 0x90);

            HeadAdc = AbstractAdc.CreateAdcArray("Head", handle, 0x94);

            TempAdc = AbstractAdc.CreateAdcArray("PT100", handle, 0x96);
        }

    }
}
