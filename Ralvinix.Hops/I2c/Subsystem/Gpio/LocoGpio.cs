using Ralvinix.I2c;
using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public class LocoGpio : AbstractGpio
  {
    #region Constructors

    public LocoGpio(uint handle)
    {
      Gpio0 = new IOPortElement("Digital IO (0) LoCo In/Out", new Pca9555IOPort(handle, 0x40));
      Gpio2 = null;
      Gpio4 = new IOPortElement("Digital IO (4) LoCo Glue In", new Pca9555IOPort(handle, 0x48));
      Gpio5 = new IOPortElement("Digital IO (5) LoCo Glue Out", new Pca9555IOPort(handle, 0x4a));

      AnalogEnableCmd = new OutputBitElement("Analog Input Enable Cmd", new Pca9555OutputBit(handle, 0x4a, 4), "Enabled", "Disabled", false);
      AnalogEnableAct = new InputBitElement("Analog Input Enable Act", new Pca9555InputBit(handle, 0x48, 10), "Enabled", "Disabled", false);
      CdrhDelay = new InputBitElement("CDRH Delay", new Pca9555InputBit(handle, 0x48, 6), "Active", "Inactive", false);
      CurrentModeCmd = new OutputBitElement("Current/Power Mode Cmd", new Pca9555OutputBit(handle, 0x4a, 2), "Power Mode", "Current Mode", true);
      CurrentModeAct = new InputBitElement("Current/Power Mode Act", new Pca9555InputBit(handle, 0x48, 8), "Current Mode", "Power Mode", false);
      InterlockOk = new InputBitElement("Interlock OK (Orange LED)", new Pca9555InputBit(handle, 0x48, 0), "OK", "Not OK", false);
      KeyswitchCmd = new OutputBitElement("Keyswitch Cmd", new Pca9555OutputBit(handle, 0x4a, 5), "On", "Off", false);
      KeyswitchAct = new InputBitElement("Keyswitch Act", new Pca9555InputBit(handle, 0x48, 1), "Off", "On", true);
      LddEnableCmd = new OutputBitElement("LDD Enable Cmd", new Pca9555OutputBit(handle, 0x40, 15), "1", "0", false);
      LddEnableAct = new InputBitElement("LDD Enable Act", new Pca9555InputBit(handle, 0x40, 0), "Disabled", "Enabled", true);
      RemoteEnableCmd = new OutputBitElement("Remote Enable Cmd", new Pca9555OutputBit(handle, 0x4a, 3), "Disabled", "Enabled", true);
      RemoteEnableAct = new InputBitElement("Remote Enable Act", new Pca9555InputBit(handle, 0x48, 9), "Disabled", "Enabled", true);
      ShutterCmd = new OutputBitElement("Shutter Cmd", new Pca9555OutputBit(handle, 0x4a, 0), "Closed", "Open", true);
      ShutterAct = new InputBitElement("Shutter Act", new Pca9555InputBit(handle, 0x48, 4), "Closed", "Open", true);
      SystemFault = new InputBitElement("System Fault (Red LED)", new Pca9555InputBit(handle, 0x48, 2), "Fault", "No Fault", false);
    }
    #endregion
  }
}
