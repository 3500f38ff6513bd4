/*
 * Facade whose constructor sets LaserSystem to a VerdinoDxSystem; LaserFactory picks it for head
 * type G532.
 */
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public class VerdinoDxFacade : I2cFacade
    {
        public VerdinoDxFacade(uint handle, Bridge i2cBridge)
        {
            LaserSystem = new VerdinoDxSystem(handle, i2cBridge);
        }
    }
}
