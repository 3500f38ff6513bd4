/*
 * Facade whose constructor sets LaserSystem to a G10AxSystem built on the same handle and I2C
 * bridge.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class G10AxFacade : I2cFacade
    {
        public G10AxFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new G10AxSystem(handle, i2cBridge);
        }
    }
}
