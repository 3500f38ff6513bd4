/*
 * Assembles the Mini00 laser system from its subsystems on one bus handle, runs Initialize once
 * every subsystem is assigned, and builds a fault code from the GPIO4 register word.
 */
using static Ralvinix.I2c.I2cBridges;
using Ralvinix.Hops.I2c.Subsystem.ControllerEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadEeprom;
using Ralvinix.Hops.I2c.Subsystem.HeadTempCal;
using Ralvinix.Hops.I2c.Subsystem.MainTemp;
using Ralvinix.Hops.I2c.Subsystem.Adc;
using Ralvinix.Hops.I2c.Subsystem.Gpio;
using Ralvinix.Hops.I2c.Subsystem.Ldd;
using Ralvinix.Hops.I2c.Subsystem.OpticsTemps;

namespace Ralvinix.Hops.I2c.System
{
    public sealed class Mini00System : BaseLaserSystem
    {
        public Mini00System(uint handle, Bridge mode)
            : base(handle, mode)
        {
            ControllerEeprom = new PoquitoControllerEeprom(handle);
            HeadEeprom = new CommonHeadEeprom(handle);
            HeadTempCal = new MiniXHeadTempCal(handle);
            // Filter is present in hardware but is an optional feature which we do not support.
            MainTemp = new PoquitoMainTemp(handle);
            HourMeter = new Subsystem.HourMeter(handle);
            Adc = new Mini00Adc(handle);
            Gpio = new Mini00Gpio(handle);
            Ldd = new Mini00Ldd(handle);
            OpticsTemps = new Mini00OpticsTemps(handle);

            // The exact-type check lets a derived type initialize after its own setup; since this
            // class is sealed, the check always passes.
            if (GetType() == typeof(Mini00System))
                Initialize();
        }

        public override ushort GetFaultCode()
        {
            ushort fault = 0;
            // Only four bits of the word count: bit 13, bit 0 and bit 5 signal trouble when clear,
            // and bit 2 signals trouble when set.
            uint value = Gpio.Gpio4.Read();
            // These four flags are fixed false here, so codes 0x0001, 0x0002, 0x0040 and 0x0100
            // never appear.
            bool bogus = false;
            bool w5622 = false;
            bool switchOpen = (value & 8192) == 0;
            bool supplyProblem = (value & 1) == 0;
            bool headEnabled = false;
            bool headIlOpen = false;
            bool headProblem = (value & 4) == 4;
            bool headDrop = (value & 32) == 0;
            if (bogus) // 0x0001='bogus'
                fault |= 0x0001;
            if (w5622) // 0x0002='5622'
                fault |= 0x0002;
            if (switchOpen) // 0x0008='switch'
                fault |= 0x0008;
            if (supplyProblem) // 0x0020='supply'
                fault |= 0x0020;
            if (headEnabled)  //0x0040='headEnabled'
                fault |= 0x0040;
            if (headIlOpen) //0x0100='headILOpen'
                fault |= 0x0100;
            if (headProblem) //0x0200='headProblem'
                fault |= 0x0200;
            if (headDrop) // 0x0800='headDrop'
                fault |= 0x0800;

            // For example, a GPIO4 value of 0 gives 0x0008 | 0x0020 | 0x0800 = 0x0828, while
            // 0x2021 gives 0.
            return fault;
        }
    }
}
