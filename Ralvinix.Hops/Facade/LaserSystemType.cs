namespace Ralvinix.Hops.Facade
{
    /// <summary>
    /// This type enumerates the possible types of laser systems which
    /// may be constructed by the laser system factory.
    /// 
    /// The Dummy type enables the development of unit tests
    /// for the laser system factory.
    /// </summary>
    public enum LaserSystemType {
        /// <summary>
        /// Members take implicit values from their position, so None is 0 and the default.
        /// Inserting a member renumbers every later one.
        /// </summary>
        None,
        Dummy,
        G10Ax,
        G18,
        Loco,
        LocoFapMux,
        MicroX,
        Mini00,
        MiniX640,
        MiniXAx,
        PoquitoMain,
        PoquitoMezzanine,
        TinaAx,
        TinaBx,
        TinaCx,
        TinaDx,
        TinyTinaLoco,
        TinyTinaPoquito,
        TinyTinaAscii,
        VerdinoDx
    };
}
