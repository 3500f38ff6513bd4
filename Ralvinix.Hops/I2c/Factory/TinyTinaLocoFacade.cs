/*
 * Facade whose constructor sets LaserSystem to a TinyTinaLocoSystem; LaserFactory picks it for
 * head type TTL.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class TinyTinaLocoFacade : I2cFacade
    {
        public TinyTinaLocoFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new TinyTinaLocoSystem(handle, i2cBridge);
        }
    }
}
