namespace Ralvinix.Hops.I2c.System
{
    /// <summary>
    /// Legacy fault code bits of a Tina-Ax laser
    /// </summary>
    public enum FaultCode : ushort
    {
        /// <summary>
        /// Each value is a single bit so codes can be combined with OR.
        /// </summary>
        Brf = 0x0001,
        Eta = 0x0002,
        Shg = 0x0004,
        LaserNotSafed = 0x0008,
        Res = 0x0010,
        LdSwitch = 0x0020,
        Interlock = 0x0040,
        Ops = 0x0080
    }
}
