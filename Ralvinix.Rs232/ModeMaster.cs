using System;

namespace Ralvinix.Rs232
{
    /// <summary>
    /// ModeMaster class.
    /// </summary>
    public class ModeMaster
    {
        /// <summary>
        /// Default baud of ModeMaster is 2400.
        /// </summary>
        const int DefaultBaud = 2400;

        private SerialPort serialPort;
        private double windowToModeMasterDistance;

        public ModeMaster(string portName)
        {
            serialPort = new SerialPort(portName, DefaultBaud);
            // Both timeouts are cut from the 300 ms that Open sets to 30 ms. A reply that misses
            // the read timeout comes back from QueryString as an empty string, and Query throws on
            // it.
            serialPort.WriteTimeout = 30;  // over write SerialPort default
            serialPort.ReadTimeout = 30;
        }

        public double GetM2X()
        {
            return Query("XMSQD");
        }

        public double GetM2Y()
        {
            return Query("YMSQD");
        }

        /// <summary>
        /// Returns the calculated waist 1/e^2 in X.
        /// </summary>
        public double GetBeamWaistX()
        {
            return Query("XE2W0");
        }

        /// <summary>
        /// Returns the calculated waist 1/e^2 in Y.
        /// </summary>
        public double GetBeamWaistY()
        {
            return Query("YE2W0");
        }

        /// <summary>
        /// Gets the distance from ModeMaster to measured beam waist in X.
        /// Negative means the waist is inside ModeMaster.
        /// </summary>
        public double GetDistanceX()
        {
            return Query("XEZ0");
        }

        /// <summary>
        /// Gets the distance from ModeMaster to measured beam waist in Y.
        /// Negative means the waist is inside ModeMaster.
        /// </summary>
        public double GetDistanceY()
        {
            return Query("YEZ0");
        }

        /// <summary>
        /// Gets the distance from window to ModeMaster.
        /// </summary>
        public double GetWindowToModeMasterDistance()
        {
            return windowToModeMasterDistance;
        }

        public double GetActualDistanceX()
        {
            // The window distance is added to the waist distance. For example, 100 + (-20) = 80
            // when the waist lies 20 inside the ModeMaster.
            return windowToModeMasterDistance + Query("XEZ0");
        }

        public double GetActualDistanceY()
        {
            return windowToModeMasterDistance + Query("YEZ0");
        }

        public double GetDivergenceX()
        {
            return Query("XEDIVG");
        }

        public double GetDivergenceY()
        {
            return Query("YEDIVG");
        }

        public double GetAsymmetry()
        {
            return Query("EASYMMETRY");
        }

        public double GetAstigmatism()
        {
            return Query("EASTIGMATISM");
        }

        /// <summary>
        /// Every failure throws, so a returned value is always a parsed number. The text markers
        /// are checked before parsing so that device messages get their own exception text.
        /// </summary>
        private double Query(string command)
        {
            double d = -1;
            string s = string.Empty;
            try
            {
                // The command ends in CR LF. The reply is read only up to the first CR.
                s = serialPort.QueryString(command + "\r\n");
            }
            catch
            {
                throw new Exception("ModeMaster RS232 Error");
            }
            Console.WriteLine("command=" + command);
            Console.WriteLine("response=" + s);
            // QueryString turns any timeout or port error into an empty string, so this covers
            // both.
            if (s == string.Empty)
            {
                throw new Exception("No response received from ModeMaster");
            }
            else if (s.Contains("Unknown Command"))
            {
                throw new Exception("ModeMaster reported 'Unknown Command': " + command);
            }
            else if (s.Contains("NO FOCUS"))
            {
                throw new Exception("ModeMaster reported 'NO FOCUS'");
            }
            else if (!double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
            {
                throw new SystemException("Error parsing ModeMaster response: " + s);
            }
            return d;
        }
    }
}
