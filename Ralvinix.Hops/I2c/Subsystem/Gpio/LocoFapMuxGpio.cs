/*
 * Maps controller discrete I/O onto PCA9555 expanders sharing one I2C handle. It provides
 * whole-port elements for four expanders and named single-bit elements on three of them. Every
 * command bit is an output on Loco5, except LDD enable on Loco0, and every actual is an input on
 * Loco4 or Loco0. A Cmd and its Act are therefore always different pins. Because the Loco0, Loco4
 * and Loco5 ports are also exposed whole, a port write and a bit write can reach the same pins.
 */
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
    public class LocoFapMuxGpio : AbstractGpio
    {
        public LocoFapMuxGpio(uint handle)
        {
            Gpio0 = new IOPortElement("Digital IO (0) LoCo In/Out", new Pca9555IOPort(handle, I2cAddress.Gpio.Loco0));
            // This expander is addressed by the literal 68 instead of an I2cAddress constant.
            Gpio2 = new IOPortElement("Digital IO (2) FAP Mux In/Out", new Pca9555IOPort(handle, 68));
            Gpio4 = new IOPortElement("Digital IO (4) LoCo Glue In", new Pca9555IOPort(handle, I2cAddress.Gpio.Loco4));
            Gpio5 = new IOPortElement("Digital IO (5) LoCo Glue Out", new Pca9555IOPort(handle, I2cAddress.Gpio.Loco5));

            // Each bit element takes an expander address and a bit number from 0 to 15, then two
            // display labels and a flag.
            AnalogEnableCmd = new OutputBitElement("Analog Input Enable Cmd", new Pca9555OutputBit(handle, I2cAddress.Gpio.Loco5, 4), "Enabled", "Disabled", false); ;
            AnalogEnableAct = new InputBitElement("Analog Input Enable Act", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 10), "Enabled", "Disabled", false); ;
            CdrhDelay = new InputBitElement("CDRH Delay", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 6), "Active", "Inactive", false);
            // CurrentModeCmd and CurrentModeAct list their two labels in opposite order and carry
            // opposite final flags.
            CurrentModeCmd = new OutputBitElement("Current/Power Mode Cmd", new Pca9555OutputBit(handle, I2cAddress.Gpio.Loco5, 2), "Power Mode", "Current Mode", true);
            CurrentModeAct = new InputBitElement("Current/Power Mode Act", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 8), "Current Mode", "Power Mode", false);
            InterlockOk = new InputBitElement("Interlock OK (Orange LED)", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 0), "OK", "Not OK", false);
            KeyswitchCmd = new OutputBitElement("Keyswitch Cmd", new Pca9555OutputBit(handle, I2cAddress.Gpio.Loco5, 5), "On", "Off", false);
            KeyswitchAct = new InputBitElement("Keyswitch Act", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 1), "Off", "On", true);
            // LDD enable is the only command/actual pair on Loco0: the command is bit 15 and the
            // actual is bit 0.
            LddEnableCmd = new OutputBitElement("LDD Enable Cmd", new Pca9555OutputBit(handle, I2cAddress.Gpio.Loco0, 15), "1", "0", false);
            LddEnableAct = new InputBitElement("LDD Enable Act", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco0, 0), "Disabled", "Enabled", true);
            RemoteEnableCmd = new OutputBitElement("Remote Enable Cmd", new Pca9555OutputBit(handle, I2cAddress.Gpio.Loco5, 3), "Disabled", "Enabled", true);
            RemoteEnableAct = new InputBitElement("Remote Enable Act", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 9), "Disabled", "Enabled", true);
            ShutterCmd = new OutputBitElement("Shutter Cmd", new Pca9555OutputBit(handle, I2cAddress.Gpio.Loco5, 0), "Closed", "Open", true);
            ShutterAct = new InputBitElement("Shutter Act", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 4), "Closed", "Open", true);
            SystemFault = new InputBitElement("System Fault (Red LED)", new Pca9555InputBit(handle, I2cAddress.Gpio.Loco4, 2), "Fault", "No Fault", false);
        }
    }
}
