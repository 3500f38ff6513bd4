using System;
using System.Text;

namespace Ralvinix.Rs232
{
    /// <summary>
    /// Every command ends in a single CR. No timeouts are set here, so the 300 ms from
    /// SerialPort.Open apply.
    /// </summary>
    public class PowerMax
    {
        private SerialPort serialPort;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="portName">Example: COM5</param>
        public PowerMax(string portName)
        {
            // The port is opened in the constructor, so a missing or busy port makes construction
            // throw.
            serialPort = new SerialPort(portName, 2400);
        }

        /// <summary>
        /// Closes the port.
        /// </summary>
        public void Close()
        {
            if (serialPort != null)
            {
                serialPort.Close();
            }
        }

        /// <summary>
        /// Resets PowerMax to default state. Does not affect Zero offset.
        /// </summary>
        public void Reset()
        {
            // Nothing is read back. Any reply is dropped by the input flush at the start of the
            // next query.
            serialPort.Write("*RST\r");
        }

        /// <summary>
        /// Returns the product identification information.
        /// </summary>
        public string GetIdn()
        {
            return serialPort.QueryString("*IDN?\r");
        }

        /// <summary>
        /// Returns the system status of controller.
        /// </summary>
        public string GetSystemStatus()
        {
            return serialPort.QueryString("SYST:STAT?\r");
        }

        /// <summary>
        /// Gets the sensor temperature.
        /// </summary>
        public double GetSensorTemperature()
        {
            return serialPort.QueryDouble("SYST:INF:TEMP?\r");
        }

        /// <summary>
        /// Gets the current wavelength in nm.
        /// </summary>
        public double GetWavelength()
        {
            return serialPort.QueryDouble("CONF:WAVE?\r");
        }

        /// <summary>
        /// Sets the current wavelength in nm.
        /// </summary>
        public void SetWavelength(double wavelength)
        {
            // Invariant culture, so 514.5 is sent as "514.5" and never as "514,5".
            serialPort.Write("CONF:WAVE " + wavelength.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r");
        }

        /// <summary>
        /// Zeros the signal. It will inverse the current zero offset value.
        /// </summary>
        public void Zero()
        {
            serialPort.Write("CONF:ZERO\r");
        }

        /// <summary>
        /// Reads the power.
        /// </summary>
        public string Read()
        {
            // Returns the raw reply, or an empty string on timeout or port error.
            return serialPort.QueryString("READ?\r");
        }

        /// <summary>
        /// Returns serial number.
        /// </summary>
        public string GetSerialNumber()
        {
            string s = serialPort.QueryString("SYST:INF:SNUM?\r");
            return Unquote(s);
        }

        /// <summary>
        /// Returns calibration date.
        /// </summary>
        public string GetCalibrationDate()
        {
            string s = serialPort.QueryString("SYST:INF:CDAT?\r");
            return Unquote(s);
        }

        /// <summary>
        /// Returns manufacture date.
        /// </summary>
        public string GetManufactureDate()
        {
            string s = serialPort.QueryString("SYST:INF:MDAT?\r");
            return Unquote(s);
        }

        /// <summary>
        /// Returns the power in W, NaN when the detector gives no reading.
        /// </summary>
        public double GetPower()
        {
            string s = Read();
            double watts;
            // Only the text before the first comma is parsed: "3.25,..." gives 3.25. An empty or
            // non-numeric reply gives NaN.
            return Double.TryParse(s.Split(',')[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out watts) ? watts : Double.NaN;
        }

        /// <summary>
        /// For test purpose only.
        /// </summary>
        public string Test()
        {
            Console.WriteLine("GetIdn()=" + GetIdn());
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("GetIdn()=" + GetIdn());
            sb.AppendLine("GetSystemStatus()=" + GetSystemStatus());
            sb.AppendLine("GetSensorTemperature()=" + GetSensorTemperature());
            sb.AppendLine("SetWavelength(514)");
            // The device is left at 355 nm after the test.
            SetWavelength(514);
            sb.AppendLine("GetWavelength()=" + GetWavelength());
            sb.AppendLine("SetWavelength(355)");
            SetWavelength(355);
            sb.AppendLine("GetWavelength()=" + GetWavelength());
            sb.AppendLine("Read()=" + Read());
            sb.AppendLine("GetPower()=" + GetPower());
            sb.AppendLine("GetSerialNumber()=" + GetSerialNumber());
            sb.AppendLine("GetCalibrationDate()=" + GetCalibrationDate());
            sb.AppendLine("GetManufactureDate()=" + GetManufactureDate());
            return sb.ToString();
        }
        private string Unquote(string s)
        {
            // Every double quote is removed, not only the outer pair: "\"AB12\"" becomes AB12.
            return s.Replace("\"", string.Empty);
        }
    }
}
