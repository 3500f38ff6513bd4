/*
 * Base class for subsystems holding four optics temperature controllers. They can be reached by
 * name (Brf, Shg, Eta, Thg) or by index through OpticsTemps. AddElements appends the base elements
 * and a heading entry. It then lists one element kind for all four controllers before moving to
 * the next kind, so the display is grouped by quantity rather than by controller.
 */
using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;
namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps
{
    public abstract class AbstractOpticsTemps : AbstractSubsystem
    {
        /// <summary>
        /// Subclass constructors fill this array, and the indexer reads it directly.
        /// </summary>
        public AbstractTemp[] OpticsTemps { get; protected set; }

        public AbstractTemp Brf { get; protected set; }
        public AbstractTemp Shg { get; protected set; }
        public AbstractTemp Eta { get; protected set; }
        public AbstractTemp Thg { get; protected set; }

        public AbstractTemp this[int index]
        {
            // There is no check of its own: an index outside the array throws
            // IndexOutOfRangeException, and a null array throws NullReferenceException.
            get { return OpticsTemps[index]; }
        }

        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);

            //needs to display Temp32_Pot_Commands, Temp32_Ohm_Commands, Temp32_DegC_Commands,
            //Temp32_Actuals, and Temp32_DriveVoltage

            AddDummy("********** OPTICS TEMPERATURE **********", ref list);
            // All four named controllers must be non-null here, because their members are
            // dereferenced directly.
            Add(Brf.CmdPot, ref list);
            Add(Shg.CmdPot, ref list);
            Add(Eta.CmdPot, ref list);
            Add(Thg.CmdPot, ref list);


            Add(Brf.CmdOhm, ref list);
            Add(Shg.CmdOhm, ref list);
            Add(Eta.CmdOhm, ref list);
            Add(Thg.CmdOhm, ref list);

            Add(Brf.CmdDegC, ref list);
            Add(Shg.CmdDegC, ref list);
            Add(Eta.CmdDegC, ref list);
            Add(Thg.CmdDegC, ref list);

            Add(Brf.ActOhm, ref list);
            Add(Shg.ActOhm, ref list);
            Add(Eta.ActOhm, ref list);
            Add(Thg.ActOhm, ref list);

            Add(Brf.ActDegC, ref list);
            Add(Shg.ActDegC, ref list);
            Add(Eta.ActDegC, ref list);
            Add(Thg.ActDegC, ref list);

            Add(Brf.DriveVolt, ref list);
            Add(Shg.DriveVolt, ref list);
            Add(Eta.DriveVolt, ref list);
            Add(Thg.DriveVolt, ref list);

            // Enable and Fault bits follow the analog rows, again in Brf, Shg, Eta, Thg order.
            Add(Brf.Enable, ref list);
            Add(Shg.Enable, ref list);
            Add(Eta.Enable, ref list);
            Add(Thg.Enable, ref list);

            Add(Brf.Fault, ref list);
            Add(Shg.Fault, ref list);
            Add(Eta.Fault, ref list);
            Add(Thg.Fault, ref list);
        }
    }
}
