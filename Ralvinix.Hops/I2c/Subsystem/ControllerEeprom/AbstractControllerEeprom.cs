/*
 * Base for controller EEPROM subsystems whose serial number and head type are memory elements that
 * subclasses assign. AddElements lists the base elements, a header and the serial number. HeadType
 * is left for subclasses to add.
 */
using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.ControllerEeprom
{
  public abstract class AbstractControllerEeprom : AbstractSubsystem
  {
    #region Constructors

    public AbstractControllerEeprom(uint handle)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// LaserLe controller serial number
    /// </summary>
    public MemoryElement<string> ControllerSerialNumber
    {
      get;
      protected set;
    }

    public MemoryElement<string> HeadType
    {
      get;
      protected set;
    }

    #endregion

    #region AbstractSubsystem Members

    public override void AddElements(ref List<PrimitiveElement> list)
    {
      base.AddElements(ref list);

      AddDummy("********** CONTROLLER EEPROM **********", ref list);
      Add(ControllerSerialNumber, ref list);
    }
    #endregion
  }
}
