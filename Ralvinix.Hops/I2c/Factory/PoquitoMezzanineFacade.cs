/*
 * Facade whose constructor sets LaserSystem to a PoquitoMezzanineSystem built on the same handle
 * and I2C bridge.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class PoquitoMezzanineFacade : I2cFacade
    {
        public PoquitoMezzanineFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new PoquitoMezzanineSystem(handle, i2cBridge);
        }
    }
}
