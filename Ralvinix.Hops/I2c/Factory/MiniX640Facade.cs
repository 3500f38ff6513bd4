/*
 * Facade whose constructor sets LaserSystem to a MiniX640System; LaserFactory picks it for MiniX
 * heads with board revision "640".
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class MiniX640Facade : I2cFacade
    {
        public MiniX640Facade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new MiniX640System(handle, i2cBridge);
        }
    }
}
