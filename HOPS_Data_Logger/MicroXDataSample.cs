/*
 * Builds one tab-separated log row from a poll that logs no controller ADC, DAC, PWM or GPIO lists
 * and no FAP temperatures or drives. ReadLaserForTimer runs the base read, then queries the facade
 * value by value, each query in its own catch-all block; a failure writes a fallback (-1, 0 or a
 * run of commas) and the poll continues. The heat sink temperature is fetched by a raw query and
 * parsed. GetDataLine emits the fields in the order GetHeaderLine declares, so reads must come
 * before formatting and the two lists must be changed together.
 */
using System;
using Ralvinix.Hops.Facade;

namespace HOPS_Data_Logger
{
    class MicroXDataSample : DataSample
    {
        /// <summary>
        /// Joins 41 titles with tabs and puts no tab after Annotation. The four list groups have 8,
        /// 2, 4 and 4 titles, matching the comma fallbacks in ReadLaserForTimer.
        /// </summary>
        public override string GetHeaderLine()
        {
            System.Text.StringBuilder header = new System.Text.StringBuilder();
            // The first title reads G18.1 here as well.
            header.Append("Sample (G18.1)" + "\t");
            header.Append("Date Time" + "\t");
            header.Append("Elapsed Time (hr)" + "\t");
            header.Append("Head Hours (hr)" + "\t");
            header.Append("FAP Hours (hr)" + "\t");
            header.Append("Detector Power (W)" + "\t");

            header.Append("Controller Power (W)" + "\t");
            header.Append("Controller Current (A)" + "\t");
            header.Append("Resonator Temp (degC)" + "\t");
            header.Append("BRF Temp (degC)" + "\t");
            header.Append("SHG Temp (degC)" + "\t");
            header.Append("THG Temp (degC)" + "\t");
            header.Append("Etalon Temp (degC)" + "\t");
            header.Append("Heat Sink Temp (degC)" + "\t");
            header.Append("Resonator Drive (V)" + "\t");
            header.Append("BRF Drive (V)" + "\t");
            header.Append("SHG Drive (V)" + "\t");
            header.Append("THG Drive (V)" + "\t");
            header.Append("Etalon Drive (V)" + "\t");
            header.Append("Legacy Fault (hex)" + "\t");
            header.Append("Head Fault (hex)" + "\t");
            header.Append("Head Fault Latch (hex)" + "\t");
            // Head ADC group: eight titles, from A Temp Sense through Microcontroller Temp Sense.
            header.Append("A Temp Sense (adc)" + "\t");
            header.Append("B Temp Sense (adc)" + "\t");
            header.Append("C Temp Sense (adc)" + "\t");
            header.Append("D Temp Sense (adc)" + "\t");
            header.Append("Resonator Temp Sense (adc)" + "\t");
            header.Append("Heat Sink Temp Sense (adc)" + "\t");
            header.Append("Photodiode (adc)" + "\t");
            header.Append("Microcontroller Temp Sense (adc)" + "\t");
            header.Append("Head DAC1 Output (dac)" + "\t");
            header.Append("Head DAC2 Output (dac)" + "\t");
            header.Append("A Heater PWM (%)" + "\t");
            header.Append("B Heater PWM (%)" + "\t");
            header.Append("C Heater PWM (%)" + "\t");
            header.Append("D Heater PWM (%)" + "\t");
            header.Append("Head GPIOA (hex)" + "\t");
            header.Append("Head GPIOB (hex)" + "\t");
            header.Append("Head GPIOC (hex)" + "\t");
            header.Append("Head GPIOD (hex)" + "\t");
            header.Append("Annotation");
            return header.ToString();
        }

        /// <summary>
        /// Writes the fields set by ReadLaserForTimer in header order. totalHours is only printed
        /// here, not stored on the sample.
        /// </summary>
        public override string GetDataLine(int sampleCount, double totalHours)
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();

            output.Append(sampleCount + "\t");
            output.Append(DateTime.ToString() + "\t");
            // Four decimals: 2.25 prints as 2.2500, and a -1 fallback prints as -1.0000.
            output.Append(String.Format("{0:0.0000}\t", totalHours));
            output.Append(String.Format("{0:0.0000}\t", HeadHours));
            output.Append(String.Format("{0:0.0000}\t", FapHours));
            output.Append(String.Format("{0:0.0000}\t", DetectorPowerWatts));

            output.Append(String.Format("{0:0.0000}\t", ControllerPowerWatts));
            output.Append(String.Format("{0:0.0000}\t", ControllerCurrentAmps));
            output.Append(String.Format("{0:0.0000}\t", MainTempDegC));
            output.Append(String.Format("{0:0.0000}\t", BrfTempDegC));
            output.Append(String.Format("{0:0.0000}\t", ShgTempDegC));
            output.Append(String.Format("{0:0.0000}\t", ThgTempDegC));
            output.Append(String.Format("{0:0.0000}\t", EtalonTempDegC));
            output.Append(String.Format("{0:0.0000}\t", HeatSinkTempDegC));
            output.Append(String.Format("{0:0.0000}\t", MainDriveVolt));
            output.Append(String.Format("{0:0.0000}\t", BrfDriveVolt));
            output.Append(String.Format("{0:0.0000}\t", ShgDriveVolt));
            output.Append(String.Format("{0:0.0000}\t", ThgDriveVolt));
            output.Append(String.Format("{0:0.0000}\t", EtalonDriveVolt));
            // The legacy word gets at least four hex digits and the head words eight, so a 0
            // fallback prints as 0X0000 or 0X00000000.
            output.Append(String.Format("0X{0:X4}\t", LegacyFault));
            output.Append(String.Format("0X{0:X8}\t", HeadFault));
            output.Append(String.Format("0X{0:X8}\t", HeadFaultLatch));

            // Commas in each list reply become tabs, so one reply spans its header group. The
            // numeric format is ignored for string arguments.
            output.Append(String.Format("{0:0.0000}\t", HeadAdc.Replace(",", "\t")));
            output.Append(String.Format("{0:0.0000}\t", HeadDac.Replace(",", "\t")));
            output.Append(String.Format("{0:0.0000}\t", HeadPwm.Replace(",", "\t")));
            output.Append(String.Format("{0:0.0000}\t", HeadGpio.Replace(",", "\t")));

            // No trailing tab, matching the final Annotation title.
            output.Append(Annotation);
            return output.ToString();
        }
        /// <summary>
        /// Calls the base read, then assigns every logged field except detector power, which is not
        /// set in this method. Each query has its own bare catch, so a failure only swaps in that
        /// value's fallback and the remaining queries still run.
        /// </summary>
        public override void ReadLaserForTimer(ILaserFacade facade)
        {
            base.ReadLaserForTimer(facade);
            //Get readings from laser
            try
            {
                // The mode comes first because it chooses which setpoint is read into Command; an
                // exception here makes the mode Unknown.
                Mode = (facade.IsCurrentMode()
                         ? CurrentPowerMode.Current
                         : CurrentPowerMode.Power);
            }
            catch
            {
                Mode = CurrentPowerMode.Unknown;
            }
            if (Mode == CurrentPowerMode.Current)
            {
                try
                {
                    Command = facade.GetCurrentSetpoint();
                }
                catch
                {
                    Command = 0;
                }
            }
            else if (Mode == CurrentPowerMode.Power)
            {
                try
                {
                    Command = facade.GetPowerSetpoint();
                }
                catch
                {
                    Command = 0;
                }
            }
            else
            {
                // Unknown mode skips both setpoint queries.
                Command = 0;
            }
            // Local time, taken between the setpoint query and the remaining readings.
            DateTime = DateTime.Now;
            try
            {
                HeadHours = facade.GetHeadHours();
            }
            catch
            {
                // A failed measurement read is logged as -1.
                HeadHours = -1;
            }
            try
            {
                FapHours = facade.GetFapHours();
            }
            catch
            {
                FapHours = -1;
            }
            try
            {
                ControllerPowerWatts = facade.GetPowerSense();
            }
            catch
            {
                ControllerPowerWatts = -1;
            }
            try
            {
                ControllerCurrentAmps = facade.GetCurrentSense();
            }
            catch
            {
                ControllerCurrentAmps = -1;
            }
            try
            {
                MainTempDegC = facade.GetMainTempSenseDegC();
            }
            catch
            {
                MainTempDegC = -1;
            }
            try
            {
                BrfTempDegC = facade.GetBrfTempSenseDegC();
            }
            catch
            {
                BrfTempDegC = -1;
            }
            try
            {
                ShgTempDegC = facade.GetShgTempSenseDegC();
            }
            catch
            {
                ShgTempDegC = -1;
            }
            try
            {
                ThgTempDegC = facade.GetThgTempSenseDegC();
            }
            catch
            {
                ThgTempDegC = -1;
            }
            try
            {
                EtalonTempDegC = facade.GetEtaTempSenseDegC();
            }
            catch
            {
                EtalonTempDegC = -1;
            }
            try
            {
                // The heat sink temperature comes from a raw ?THS query. Parsing with the
                // invariant culture expects a '.' decimal separator whatever the machine's
                // culture, and a reply that does not parse throws into the catch below, which sets
                // -1.
                HeatSinkTempDegC = double.Parse(facade.SendCommand("?THS"), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                HeatSinkTempDegC = -1;
            }
            try
            {
                MainDriveVolt = facade.GetMainTempDriveVolt();
            }
            catch
            {
                MainDriveVolt = -1;
            }
            try
            {
                BrfDriveVolt = facade.GetBrfTempDriveVolt();
            }
            catch
            {
                BrfDriveVolt = -1;
            }
            try
            {
                ShgDriveVolt = facade.GetShgTempDriveVolt();
            }
            catch
            {
                ShgDriveVolt = -1;
            }
            try
            {
                ThgDriveVolt = facade.GetThgTempDriveVolt();
            }
            catch
            {
                ThgDriveVolt = -1;
            }
            try
            {
                EtalonDriveVolt = facade.GetEtaTempDriveVolt();
            }
            catch
            {
                EtalonDriveVolt = -1;
            }
            try
            {
                LegacyFault = facade.GetLegacyFault();
            }
            catch
            {
                // Fault words fall back to 0, not -1.
                LegacyFault = 0;
            }
            try
            {
                HeadFault = facade.GetHeadFault();
            }
            catch
            {
                HeadFault = 0;
            }
            try
            {
                HeadFaultLatch = facade.GetHeadFaultLatch();
            }
            catch
            {
                HeadFaultLatch = 0;
            }
            // Eight head ADC titles need 7 commas: the split gives 8 empty cells.
            try
            {
                HeadAdc = facade.GetHeadAdc();
            }
            catch
            {
                HeadAdc = new string(',', 7); // one empty column for each in the header
            }
            try
            {
                HeadDac = facade.GetHeadDac();
            }
            catch
            {
                // 1 comma gives the two head DAC cells.
                HeadDac = new string(',', 1);
            }
            try
            {
                HeadPwm = facade.GetHeadPwm();
            }
            catch
            {
                // 3 commas give the four heater PWM cells.
                HeadPwm = new string(',', 3);
            }
            try
            {
                HeadGpio = facade.GetHeadGpio();
            }
            catch
            {
                // 3 commas give the four head GPIO cells, A through D.
                HeadGpio = new string(',', 3);
            }
            // Reset on every read, so the last column always holds this fixed marker.
            Annotation = "#";
        }
    }
}
