/*
 * Facade whose constructor sets LaserSystem to a LocoFapMuxSystem on the given handle and bridge;
 * LaserFactory picks it for head type FAPMUX.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class LocoFapMuxFacade : I2cFacade
    {
        public LocoFapMuxFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new LocoFapMuxSystem(handle, i2cBridge);
        }
    }
}
