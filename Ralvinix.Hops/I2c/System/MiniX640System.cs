/*
 * Assembles the MiniX640 system from loco controller EEPROM, common head EEPROM and its own
 * calibration, ADC, GPIO, LDD and optics subsystems, then initializes. It also builds a realtime
 * fault mask from the GPIO input ports.
 */
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;
using static Ralvinix.I2c.I2cBridges;

namespace Ralvinix.Hops.I2c.System
{
    public sealed class MiniX640System : BaseLaserSystem
    {
        public MiniX640System(uint handle, Bridge mode) : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle); ;
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new MiniXHeadTempCal(handle);
            MainTemp = new LocoMainTemp(handle);
	        HourMeter = new Subsystem.HourMeter(handle);
            Adc = new MiniX640Adc(handle);
            Gpio = new MiniX640Gpio(handle);
            Ldd = new MiniX640Ldd(handle);
            OpticsTemps = new MiniX640OpticsTemps(handle);

            if (GetType() == typeof(MiniX640System))//Called from here or constructor of derived class called by me
            {
                Initialize();
            }

        }

        /// <summary>
        /// Each bit found faulty in the port reads ORs one RealtimeFault flag into the mask.
        /// </summary>
        public override ushort GetFaultCode()
        {            
            ushort fault = new ushort();

            uint lv0 = Gpio.Gpio0.Read();
            Gpio.Gpio2.Read();
            uint lv4 = Gpio.Gpio4.Read();

            bool x350VFault = false;
            bool odlFault   = false;
            bool cdrh       = false;

            // In Gpio0 these bits are active low: a clear 0x2 sets headOverTemp and a clear 0x10
            // sets intlckFault.
            bool headOverTemp = (lv0 & 0x2) == 0;
            bool intlckFault  = (lv0 & 0x10) == 0;

            // Gpio4 mixes polarities: 0x1 signals a fault when clear, while 0x8 and 0x4 signal
            // faults when set.
            bool vddGoodFault = (lv4 & 0x1) == 0; ;
            bool afmFault   = (lv4 & 0x8) == 0x8;
            bool adcFault   = (lv4 & 0x4) == 0x4;

            // For example, lv0 = 0x12 and lv4 = 0x0D yield only HEADAFMFAULT | HEADADCFAULT.
            if (x350VFault)  fault |= (ushort)RealtimeFault.X350VFAULT;
            if (odlFault)    fault |= (ushort)RealtimeFault.ODLFAULT;
            if (intlckFault) fault |= (ushort)RealtimeFault.INTLCKFAULT;
            if (vddGoodFault) fault |= (ushort)RealtimeFault.MAX5387VDDGOODFAULT;
            if (cdrh)         fault |= (ushort)RealtimeFault.CDRHDELAYFAULT;
            if (afmFault)     fault |= (ushort)RealtimeFault.HEADAFMFAULT;
            if (adcFault)     fault |= (ushort)RealtimeFault.HEADADCFAULT;
            if (headOverTemp) fault |= (ushort)RealtimeFault.HEADTEMPFAULT;
            return fault;

        }
    }
}
