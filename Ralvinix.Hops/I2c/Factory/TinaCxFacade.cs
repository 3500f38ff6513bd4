/*
 * Facade whose constructor sets LaserSystem to a TinaCxSystem built on the same handle and I2C
 * bridge.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class TinaCxFacade : I2cFacade
    {
        public TinaCxFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new TinaCxSystem(handle, i2cBridge);
        }
    }
}
