/*
 * Base for a GPIO subsystem that exposes four digital I/O ports, six command output bits and nine
 * actual or status input bits as properties only derived classes assign. AddElements puts all of
 * them in the shared element list, after the base subsystem's elements.
 */
using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.Gpio
{
  public abstract class AbstractGpio : AbstractSubsystem
  {
    #region Properties

    /// <summary>
    /// The digital I/O ports
    /// </summary>
    public IOPortElement Gpio0 { get; protected set; }
    public IOPortElement Gpio2 { get; protected set; }
    public IOPortElement Gpio4 { get; protected set; }
    public IOPortElement Gpio5 { get; protected set; }

    /// <summary>
    /// The command output bits
    /// </summary>
    public OutputBitElement AnalogEnableCmd { get; protected set; }
    public OutputBitElement CurrentModeCmd { get; protected set; }
    public OutputBitElement KeyswitchCmd { get; protected set; }
    public OutputBitElement LddEnableCmd { get; protected set; }
    public OutputBitElement RemoteEnableCmd { get; protected set; }
    public OutputBitElement ShutterCmd { get; protected set; }

    /// <summary>
    /// The actual and status input bits
    /// </summary>
    public InputBitElement AnalogEnableAct { get; protected set; }
    public InputBitElement CdrhDelay { get; protected set; }
    public InputBitElement CurrentModeAct { get; protected set; }
    public InputBitElement InterlockOk { get; protected set; }
    public InputBitElement KeyswitchAct { get; protected set; }
    public InputBitElement LddEnableAct { get; protected set; }
    public InputBitElement RemoteEnableAct { get; protected set; }
    public InputBitElement ShutterAct { get; protected set; }
    public InputBitElement SystemFault { get; protected set; }

    #endregion

    #region AbstractSubsystem Members

    /// <summary>
    /// Calling base first keeps the inherited elements ahead of the GPIO ones in the list.
    /// </summary>
    public override void AddElements(ref List<PrimitiveElement> list)
    {
      base.AddElements(ref list);

      // A text-only entry that marks where the GPIO elements begin in the list.
      Add(new DummyElement("********** GPIO **********"), ref list);

      Add(Gpio0, ref list);
      Add(Gpio2, ref list);
      Add(Gpio4, ref list);
      Add(Gpio5, ref list);

      // Each command bit is followed by its actual bit. The status bits CdrhDelay, InterlockOk and
      // SystemFault fall in name order between the pairs, so the list reads alphabetically by
      // signal.
      Add(AnalogEnableCmd, ref list);
      Add(AnalogEnableAct, ref list);
      Add(CdrhDelay, ref list);
      Add(CurrentModeCmd, ref list);
      Add(CurrentModeAct, ref list);
      Add(InterlockOk, ref list);
      Add(KeyswitchCmd, ref list);
      Add(KeyswitchAct, ref list);
      Add(LddEnableCmd, ref list);
      Add(LddEnableAct, ref list);
      Add(RemoteEnableCmd, ref list);
      Add(RemoteEnableAct, ref list);
      Add(ShutterCmd, ref list);
      Add(ShutterAct, ref list);
      Add(SystemFault, ref list);
    }
    #endregion
  }
}
