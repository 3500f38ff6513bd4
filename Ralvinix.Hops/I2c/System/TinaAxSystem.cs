/*
 * Assembles the laser system that LaserFactory picks for Tina heads with A-prefixed board
 * revisions, building every subsystem on one handle. It also decodes GPIO inputs into a fault bit
 * mask. The constructor assigns the subsystems before calling Initialize. GetFaultCode reads the
 * GPIO registers afresh on each call and combines the flags with bitwise OR.
 */
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using static Ralvinix.I2c.I2cBridges;
using Adc = Ralvinix.Hops.I2c.Subsystem.Adc;
using Gpio = Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ldd = Ralvinix.Hops.I2c.Subsystem.Ldd;
using OpticsTemps = Ralvinix.Hops.I2c.Subsystem.OpticsTemps;

namespace Ralvinix.Hops.I2c.System
{
    public sealed class TinaAxSystem : BaseLaserSystem
    {
        public TinaAxSystem(uint handle, Bridge mode) : base(handle, mode)
        {
            ControllerEeprom = new LocoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new TinaHeadTempCal(handle);
            HourMeter = new Subsystem.HourMeter(handle);
            MainTemp = new LocoMainTemp(handle);
            Adc = new Adc.TinaAxAdc(handle);
            Gpio = new Gpio.TinaAxGpio(handle);
            Ldd = new Ldd.TinaAxLdd(handle);
            OpticsTemps = new OpticsTemps.TinaAxOpticsTemps(handle);

            // The class is sealed, so this check always passes and Initialize runs once per
            // construction, after the nine subsystem assignments above.
            if (GetType() == typeof(TinaAxSystem))
            {
                Initialize();
            }
        }

        public override ushort GetFaultCode()
        {
            ushort faultCode = 0;
            var gpio0 = Gpio.Gpio0.Read();
            Gpio.Gpio2.Read();
            var gpio4 = Gpio.Gpio4.Read();
            var fltAdc0Brf = false;
            var fltAdc0Eta = false;
            var fltAdc0Res = false;
            // Ops and Shg are reported when their GPIO0 bits are clear, and LaserNotSafed when
            // GPIO4 bit 0 is clear. LdSwitch and Interlock are reported when their GPIO4 bits are
            // set. For example, gpio4 = 0x000C sets LaserNotSafed, LdSwitch and Interlock.
            var fltAdc1Ops = (gpio0 & 0x0002UL) == 0;
            var fltAdc1Shg = (gpio0 & 0x0010UL) == 0;
            var digidialLnsdOn = (gpio4 & 0x0001UL) == 0;
            var digiLdSwitch = (gpio4 & 0x0008UL) == 8;
            var digiInterlock = (gpio4 & 0x0004UL) == 4;

            if (fltAdc0Brf) faultCode |= (ushort)FaultCode.Brf;
            if (fltAdc0Eta) faultCode |= (ushort)FaultCode.Eta;
            if (fltAdc1Shg) faultCode |= (ushort)FaultCode.Shg;
            if (digidialLnsdOn) faultCode |= (ushort)FaultCode.LaserNotSafed;
            if (fltAdc0Res) faultCode |= (ushort)FaultCode.Res;
            if (digiLdSwitch) faultCode |= (ushort)FaultCode.LdSwitch;
            if (digiInterlock) faultCode |= (ushort)FaultCode.Interlock;
            if (fltAdc1Ops) faultCode |= (ushort)FaultCode.Ops;

            return faultCode;
        }
    }
}
