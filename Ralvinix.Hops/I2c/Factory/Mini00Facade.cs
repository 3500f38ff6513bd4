/*
 * Facade whose constructor sets LaserSystem to a Mini00System built on the same handle and I2C
 * bridge.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class Mini00Facade : I2cFacade
    {
        public Mini00Facade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new Mini00System(handle, i2cBridge);
        }
    }
}
