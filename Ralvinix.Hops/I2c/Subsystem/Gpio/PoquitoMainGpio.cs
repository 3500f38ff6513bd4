/*
 * Adapts the LoCo GPIO layout to the Poquito main board by setting the elements this board lacks
 * to null, while keeping one LDD enable output.
 */
namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
    using Ralvinix.Hops.I2c.Element;

    public class PoquitoMainGpio : LocoGpio
    {
        public PoquitoMainGpio(uint handle) : base(handle)
        {
            Gpio0 = null;
            Gpio2 = null;
            KeyswitchAct = null;

            // Implies no redundancy in LDD Enable
            LddEnableCmd = new OutputBitElement("LDD Enable Cmd",
                new Pca9555OutputBit(handle, I2cAddress.Gpio.Loco5, 0), "1", "0", false);
            // The enable has no readback element; only the command on bit 0 of the PCA9555 at the
            // Loco5 address exists.
            LddEnableAct = null;
            // Implies no remote interlock. 
            RemoteEnableCmd = null;
            RemoteEnableAct = null;
            ShutterCmd = null;
            ShutterAct = null;
        }
    }
}
