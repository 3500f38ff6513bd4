/*
 * Opens the bridge only when exactly one matching USB device is connected, and keeps its handle
 * for Close.
 */
#region Using directives


#endregion Using directives

namespace Ralvinix.I2c.Ftdi
{
    public static class FtdiConnectOne
    {
        #region Methods

        static FtdiConnectOne()
        {
        }

        public static uint Open()
        {
            // Check for changes in number of FTDI device chips connected to the
            // USB hub

            FtdiConnections.CheckForDevices();

            // With no device or with several, 0 is returned and no bridge is opened, so callers
            // must check for 0.
            if (FtdiConnections.ConnectedCount == 1)
            {
                handle = FtdiConnections.Connected[0];
                I2cBridges.Instance(handle).Open(handle, I2cBridges.Bridge.Ftdi);
            }
            else
            {
                handle = 0;
            }

            return handle;
        }

        public static void Close()
        {
            // The stored handle is not cleared here; a repeated Close passes it again, and
            // FtdiConnections.Close ignores handles it no longer lists.
            if (handle != 0)
            {
                FtdiConnections.Close(handle);
            }
        }

        #endregion Methods

        private static uint handle;
    }
}
