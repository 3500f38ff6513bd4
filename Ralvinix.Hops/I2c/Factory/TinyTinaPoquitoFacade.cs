/*
 * Facade whose constructor sets LaserSystem to a TinyTinaPoquitoSystem; LaserFactory picks it for
 * head type TTP.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class TinyTinaPoquitoFacade : I2cFacade
    {
        public TinyTinaPoquitoFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new TinyTinaPoquitoSystem(handle, i2cBridge);
        }
    }
}
