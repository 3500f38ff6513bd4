/*
 * Facade whose constructor sets LaserSystem to a TinaBxSystem built on the same handle and I2C
 * bridge.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class TinaBxFacade : I2cFacade
    {
        public TinaBxFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new TinaBxSystem(handle, i2cBridge);
        }
    }
}
