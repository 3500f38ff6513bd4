/*
 * LaserFactory uses this facade as its fallback; the constructor sets LaserSystem to a DummySystem
 * on the given handle and bridge.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class DummyFacade : I2cFacade
    {
        public DummyFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new DummySystem(handle, i2cBridge);
        }
    }
}
