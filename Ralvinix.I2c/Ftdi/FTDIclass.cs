/*
 * Plain holder for one USB device's details, filled through out parameters by
 * Ftd2xx.GetDeviceInfoDetail in FtdiConnections. The static numberOfDevices is shared by all
 * instances and set by CreateDeviceInfoList.
 */
#region Using directives

using System;

#endregion Using directives

namespace Ralvinix.I2c.Ftdi
{
    public class FTDIclass
    {
        #region Constructors

        public static uint numberOfDevices;

        public uint flags;

        public uint type;

        public uint index;

        public uint id;

        public uint locationId;

        public string serialNumber;

        public string description;

        public uint handle;

        public FTDIclass(uint Index)
        {
            index = Index;
            flags = 0;
            type = 0;
            id = 0;
            locationId = 0;
            serialNumber = string.Empty;
            description = string.Empty;
            // FtdiConnections takes a zero handle to mean a device not yet opened.
            handle = 0;
        }
    }

    #endregion Constructors
}
