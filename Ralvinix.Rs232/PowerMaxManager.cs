using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralvinix.Rs232
{
    /// <summary>
    /// PowerMaxManager class.
    /// </summary>
    public sealed class PowerMaxManager
    {
        /// <summary>
        /// Syncronization object for double check lock.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Instance of this class, for double check lock.
        /// </summary>
        private static volatile PowerMaxManager instance;

        /// <summary>
        /// Detectors.
        /// Key: serialNumber.
        /// Value: PowerMax.
        /// </summary>
        private static Dictionary<string, PowerMax> detectors = new Dictionary<string, PowerMax>();

        /// <summary>
        /// COM ports information for detectors.
        /// Key: serialNumber.
        /// Value: COM port name.
        /// </summary>
        private static Dictionary<string, string> serialPorts = new Dictionary<string, string>();

        /// <summary>
        /// Private constructor.
        /// </summary>
        private PowerMaxManager()
        {
        }

        /// <summary>
        /// Gets singleton instance.
        /// </summary>
        public static PowerMaxManager Instance
        {
            get
            {
                // Double check lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again under the lock because another thread may have created the
                        // instance between the first check and taking the lock.
                        if (instance == null)
                        {
                            instance = new PowerMaxManager();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns an array of COM ports.
        /// </summary>
        public string[] ComPorts
        {
            get
            {
                // Returns a new array each call; it is empty before Scan and after CloseAll.
                return serialPorts.Values.ToArray<string>();
            }
        }

        /// <summary>
        /// Returns an array of serial numbers.
        /// </summary>
        public string[] DetectorSerialNumbers
        {
            get
            {
                return detectors.Keys.ToArray<string>();
            }
        }

        /// <summary>
        /// Indexer to access PowerMax with serial number.
        /// </summary>
        public PowerMax this[string serialNumber]
        {
            get
            {
                // An unknown serial number gives null rather than throwing.
                if (!detectors.ContainsKey(serialNumber))
                {
                    return null;
                }
                else
                {
                    return detectors[serialNumber];
                }
            }
        }

        /// <summary>
        /// Scan for detectors and populate 'detectors' and 'serialPorts'.
        /// </summary>
        public void Scan()
        {
            // Releases ports held from an earlier scan before they are reopened, and drops stale
            // entries so they are not taken as duplicates.
            CloseAll();
            PowerMax pm = null;
            string[] ports = SerialPort.GetPortNames();
            foreach (string port in ports)
            {
                try
                {
                    // Reset so that, if the constructor throws, the catch does not close the
                    // previous port's detector, which is already stored.
                    pm = null;
                    pm = new PowerMax(port);
                    string idn = pm.GetIdn();
                    string sn = pm.GetSerialNumber();
                    // A port is kept only when its identity contains "PowerMax USB" and it reports
                    // a serial number not seen yet; a second port giving the same serial number is
                    // closed and the first kept.
                    if (idn == null || idn == string.Empty ||
                        !idn.Contains("PowerMax USB") ||
                        sn == null || sn == string.Empty ||
                        detectors.ContainsKey(sn))
                    {
                        throw new Exception("Did not find a new PowerMax.");
                    }
                    detectors.Add(sn, pm);
                    serialPorts.Add(sn, port);
                }
                catch (Exception)
                {
                    // A null pm means the constructor failed and nothing was opened.
                    if (pm != null)  // port does not have PowerMax
                    {
                        pm.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Close PowerMax by its serial number,
        /// and remove it from 'detectors' and 'serialPorts'.
        /// </summary>
        public void Close(string serialNumber)
        {
            // Unknown or already removed serial numbers are ignored.
            if (!detectors.ContainsKey(serialNumber))
            {
                return;
            }
            try
            {
                // If Close throws, the exception is swallowed and the entry stays in both
                // dictionaries, because the removals are skipped.
                detectors[serialNumber].Close();
                detectors.Remove(serialNumber);
                serialPorts.Remove(serialNumber);
            }
            catch { }
        }

        /// <summary>
        /// Close all PowerMax, and remove from 'detectors' and 'serialPorts'.
        /// </summary>
        public void CloseAll()
        {
            // Entries are removed only after the loop, since changing a dictionary during foreach
            // throws. An exception from any Close propagates and leaves both dictionaries
            // uncleared.
            foreach (PowerMax pm in detectors.Values)
            {
                if (pm != null)
                {
                    pm.Close();
                }
            }
            detectors.Clear();
            serialPorts.Clear();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in detectors.Keys)
            {
                // One line per detector as "port,serial", e.g. "COM3,12345".
                sb.AppendLine(string.Format("{0},{1}", serialPorts[key], key));
            }
            return sb.ToString();
        }
    }
}
