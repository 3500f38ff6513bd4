/*
 * Chooses and builds the laser facade for a connected head, either by reading the head EEPROM or
 * from a LaserSystemType the caller gives. The detecting overload creates a local DummySystem only
 * to read HeadType and BoardRev. It then returns a facade that builds its own system on the same
 * handle and bridge. Both overloads return a new facade on every call.
 */
using Ralvinix.Hops.Facade;
using Ralvinix.Hops.I2c.System;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.Factory
{
    public static class LaserFactory
    {
        public static ILaserFacade CreateFacade(uint handle, Bridge i2cBridge)
        {
            var laserSystem = new DummySystem(handle, i2cBridge);
            var headType = laserSystem.HeadEeprom.HeadType.Read();
            // BoardRev is read even for head types whose case ignores it.
            var boardRev = laserSystem.HeadEeprom.BoardRev.Read();

            // The string switch matches head types exactly and case-sensitively. A head type that
            // matches no case, including null or an unrecognized name, gets a DummyFacade.
            switch (headType)
            {
                case "FAPMUX": return new LocoFapMuxFacade(handle, i2cBridge);
                case "Tina":
                    {
                        // Prefixes are tested in the order A, B, C, D. For example, BoardRev "C2"
                        // yields TinaCxFacade, and any other revision, such as "E1", falls through
                        // to TinaDxFacade. If BoardRev were null here, StartsWith would throw
                        // NullReferenceException.
                        if (boardRev.StartsWith("A")) return new TinaAxFacade(handle, i2cBridge);
                        if (boardRev.StartsWith("B")) return new TinaBxFacade(handle, i2cBridge);
                        if (boardRev.StartsWith("C")) return new TinaCxFacade(handle, i2cBridge);
                        if (boardRev.StartsWith("D")) return new TinaDxFacade(handle, i2cBridge);
                        return new TinaDxFacade(handle, i2cBridge);
                    }
                case "TTL": return new TinyTinaLocoFacade(handle, i2cBridge);
                case "TTP": return new TinyTinaPoquitoFacade(handle, i2cBridge);
                case "G10": return new G10AxFacade(handle, i2cBridge);
                case "G532": return new VerdinoDxFacade(handle, i2cBridge);
                case "MiniX":
                    {
                        // The exact match "640" is checked before the A prefix; every other MiniX
                        // revision gets MiniXAxFacade.
                        if (boardRev == "640") return new MiniX640Facade(handle, i2cBridge);               
                        if (boardRev.StartsWith("A")) return new MiniXAxFacade(handle, i2cBridge);
                        return new MiniXAxFacade(handle, i2cBridge);
                    }
                case "Mini00": return new Mini00Facade(handle, i2cBridge);
                default: return new DummyFacade(handle, i2cBridge);
            }
        }

        /// <summary>
        /// Maps an explicit LaserSystemType straight to its facade without reading the head EEPROM.
        /// None, G18 and any enum value without a case return null, so callers must check for null.
        /// </summary>
        public static ILaserFacade CreateFacade(uint handle, Bridge i2cBridge, LaserSystemType laserSystemType)
        {
            ILaserFacade laserFacade = null;

            switch (laserSystemType)
            {
                case LaserSystemType.None: laserFacade = null; break;
                case LaserSystemType.Dummy: laserFacade = new DummyFacade(handle, i2cBridge); break;
                case LaserSystemType.G10Ax: laserFacade = new G10AxFacade(handle, i2cBridge); break;
                case LaserSystemType.G18: laserFacade = null; break;
                case LaserSystemType.Loco: laserFacade = new LocoFacade(handle, i2cBridge); break;
                case LaserSystemType.LocoFapMux: laserFacade = new LocoFapMuxFacade(handle, i2cBridge); break;
                case LaserSystemType.Mini00: laserFacade = new Mini00Facade(handle, i2cBridge); break;
                case LaserSystemType.MiniX640: laserFacade = new MiniX640Facade(handle, i2cBridge); break;
                case LaserSystemType.MiniXAx: laserFacade = new MiniXAxFacade(handle, i2cBridge); break;
                case LaserSystemType.PoquitoMain: laserFacade = new PoquitoMainFacade(handle, i2cBridge); break;
                case LaserSystemType.PoquitoMezzanine: laserFacade = new PoquitoMezzanineFacade(handle, i2cBridge); break;
                case LaserSystemType.TinaAx: laserFacade = new TinaAxFacade(handle, i2cBridge); break;
                case LaserSystemType.TinaBx: laserFacade = new TinaBxFacade(handle, i2cBridge); break;
                case LaserSystemType.TinaCx: laserFacade = new TinaCxFacade(handle, i2cBridge); break;
                case LaserSystemType.TinaDx: laserFacade = new TinaDxFacade(handle, i2cBridge); break;
                case LaserSystemType.TinyTinaLoco: laserFacade = new TinyTinaLocoFacade(handle, i2cBridge); break;
                case LaserSystemType.TinyTinaPoquito: laserFacade = new TinyTinaPoquitoFacade(handle, i2cBridge); break;
                case LaserSystemType.VerdinoDx: laserFacade = new VerdinoDxFacade(handle, i2cBridge); break;
            }

            return laserFacade;
        }
    }
}
