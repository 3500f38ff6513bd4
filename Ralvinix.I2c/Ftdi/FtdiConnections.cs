/*
 * Keeps track of USB I2C adapters across repeated scans. CheckForDevices rebuilds the device list
 * from the driver and keeps only devices with one fixed description. It opens and initialises
 * those reported with a zero handle, then refills the connected and added lists; Close removes a
 * handle and closes it. The public arrays are ToArray copies, so callers cannot change the lists,
 * and all state is static and shared by every caller.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion Using directives

namespace Ralvinix.I2c.Ftdi
{
    public static class FtdiConnections
    {
        #region Debugging

        private static readonly bool Debug = true;

        #endregion Debugging

        // Get only collection of device handles

        public static uint[] Connected
        {
            get { return connectedList.ToArray(); }
        }

        public static uint[] Added
        {
            get { return addedList.ToArray(); }
        }

        public static uint[] Removed
        {
            get { return removedList.ToArray(); }
        }

        public static int ConnectedCount
        {
            get { return connectedList.Count; }
        }

        public static int AddedCount
        {
            get { return addedList.Count; }
        }

        public static int RemovedCount
        {
            get { return removedList.Count; }
        }

        #region Static methods

        private static List<uint> connectedList = new List<uint>();

        private static List<uint> addedList = new List<uint>();

        private static List<uint> removedList = new List<uint>();

        private static List<FTDIclass> FTDIdevices = new List<FTDIclass>();

        public static void CheckForDevices()
        {
            Console.WriteLine("FtdiConnections.CheckForDevices");

            FTDIdevices.Clear();
            // The driver's count lands in the static FTDIclass.numberOfDevices, which the loop
            // below walks by index.
            Ftd2xx.CreateDeviceInfoList(out FTDIclass.numberOfDevices);

            //store in FTDi class
            for (uint i = 0; i < FTDIclass.numberOfDevices; i++)
            {
                // A failure for one index is logged and the scan moves on, so one bad device does
                // not stop the rest.
                try
                {
                    FTDIclass ftdi = new FTDIclass(i);
                    Ftd2xx.GetDeviceInfoDetail(ftdi.index, out ftdi.flags,
                        out ftdi.type, out ftdi.id, out ftdi.locationId,
                        out ftdi.serialNumber, out ftdi.description,
                        out ftdi.handle);

                    if (ftdi.description == "HOPS Power Supply A")
                    {
                        FTDIdevices.Add(ftdi);
                    }
                }
                catch (Exception) // ignore serial ports with no peripheral device attached
                { 
                    Console.WriteLine("Exception: CheckForDevices()");
                    Common.LogFile.AppendLine("Exception: CheckForDevices()");
                }
            }

            connectedList.Clear();
            addedList.Clear();

            // iterate over list of FTDi devices

            foreach (FTDIclass f in FTDIdevices)
            {
                // The handle comes from this scan's GetDeviceInfoDetail call on a fresh FTDIclass,
                // so which branch runs depends on what the driver reports for each device.
                if (f.handle == 0) // newly discovered devices
                {
                    // A nonzero status means the open failed, and the device is then left out of
                    // both lists for this scan.
                    if (FTCI2C.OpenExSerialNumber(f.description, f.serialNumber, out f.handle) != 0)
                        continue; // not opened: busy or gone
                    // InitDevice gets 100000 and SetMode gets 1 before the handle is listed, so a
                    // handle in the lists has been through both calls.
                    FTCI2C.InitDevice(f.handle, 100000);
                    FTCI2C.SetMode(f.handle, 1); //1 = standard mode, 2 = fast mode

                    // add to recently added list
                    connectedList.Add(f.handle);
                    // Example: if the driver reports one device already open and one with handle 0
                    // that opens, Connected holds both handles in driver order and Added holds
                    // only the new one.
                    addedList.Add(f.handle);
                }
                else // ignore previously opened devices
                {
                    connectedList.Add(f.handle);
                }
            }
        }

        public static void Close(uint handle)
        {
            // A handle not in the list is ignored, so FTCI2C.Close runs at most once per listed
            // handle.
            if (connectedList.Contains(handle))
            {
                connectedList.Remove(handle);
                FTCI2C.Close(handle);
            }
        }

        #endregion Static methods
    }
}
