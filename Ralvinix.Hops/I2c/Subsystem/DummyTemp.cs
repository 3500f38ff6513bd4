/*
 * A temperature subsystem whose Initialize override does nothing at all.
 */
namespace Ralvinix.Hops.I2c.Subsystem
{
    public class DummyTemp : AbstractTemp
    {
        public override void Initialize() { }
    }
}
