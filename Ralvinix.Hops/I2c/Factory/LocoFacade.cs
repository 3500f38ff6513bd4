/*
 * Facade whose constructor sets LaserSystem to a LocoSystem built on the same handle and I2C
 * bridge.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class LocoFacade : I2cFacade
    {
        public LocoFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new LocoSystem(handle, i2cBridge);
        }
    }
}
