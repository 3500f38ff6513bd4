/*
 * Models one PT100 temperature channel on an STM32-managed board. Each element wraps a register at
 * the given STM32 address. The SP register backs three command views, PV and VO are read as ADCs,
 * control bits live in CR, and status bits live in SR. The constructor only stores R1–R3.
 * Initialize hands those values to the pot and ohm command elements, so their conversions use them
 * only after it runs.
 */
using Ralvinix.Hops.I2c.Component.TinaPt100;
using Ralvinix.Hops.I2c.Element;

namespace Ralvinix.Hops.I2c.Subsystem.TinyTinaPt100
{
public sealed class TinyTinaPt100 : AbstractTemp
    {
        public TinyTinaPt100(uint handle, byte stm32Address, string channel,
                             string description,
                             System.TinyTinaRegisterMap.Temp registerTemp,
                             System.TinyTinaEepromMap.Temp eepromTemp,
                            double r1, double r2, double r3)
        {
            R1 = r1;
            R2 = r2;
            R3 = r3;

            string tempName = "PT100 " + channel + " " + description + " ";
            // CmdPot, CmdOhm and CmdDegC each get their own Stm32Dac on the same SP register and
            // EEPROM location. They are three views of one stored value that differ only in
            // conversion and format.
            CmdPot = new TinyTinaPt100CmdPotDacElement(tempName + "Temp Cmd (pot)",
                                                    new Stm32Dac(handle, stm32Address, registerTemp.SP, eepromTemp.SP), "0");
            CmdOhm = new TinyTinaPt100CmdOhmDacElement(tempName + "Temp Cmd (ohm)",
                                                    new Stm32Dac(handle, stm32Address, registerTemp.SP, eepromTemp.SP), "0");
            // This is a plain DacElement built with the format overload, so FullScale equals
            // MaxLevel and it shows the SP code unchanged, with three decimals.
            CmdDegC = new DacElement(tempName + "Temp Cmd (degC)",
                                     new Stm32Dac(handle, stm32Address, registerTemp.SP, eepromTemp.SP), "0.000");
            ActDegC = new AdcElement(tempName + "Temp Act (degC)",
                                    new Stm32Adc(handle, stm32Address, registerTemp.PV), "0.000");
            DriveVolt = new AdcElement(tempName + "Drive (V)",
                                    new Stm32Adc(handle, stm32Address, registerTemp.VO), "0.000");
            // Enable is CR bit 0 and BreakInterlockOnFault is CR bit 1.
            Enable = new OutputBitElement(tempName + "Enable",
                                    new Stm32OutputBit(handle, stm32Address, registerTemp.CR, 0), "Enabled", "Disabled", false);
            BreakInterlockOnFault = new OutputBitElement(tempName + "Break Interlock On Fault",
                                    new Stm32OutputBit(handle, stm32Address, registerTemp.CR, 1), "Break", "Don't Break", false);
            Fault = new InputBitElement(tempName + "Fault",
                                    new Stm32InputBit(handle, stm32Address, registerTemp.SR, 0), "Fault", "OK", false);

            Fault = null; //Workaround

            // UnderTemp reads SR bit 0, the same bit used by the Fault element built above.
            // OverTemp reads SR bit 1.
            UnderTemp = new InputBitElement(tempName + "Under Temp",
                                    new Stm32InputBit(handle, stm32Address, registerTemp.SR, 0), "Under Temp", "OK", false);
            OverTemp = new InputBitElement(tempName + "Over Temp",
                                    new Stm32InputBit(handle, stm32Address, registerTemp.SR, 1), "Over Temp", "OK", false);

            // Exposes the whole CR and SR words as uint, displayed as eight hex digits (X8).
            ConfigRegister = new MemoryElement<uint>(tempName + "Config Register",
                                    new Stm32Memory<uint>(handle, stm32Address, registerTemp.CR), "X8");
            StatusRegister = new MemoryElement<uint>(tempName + "Status Register",
                                    new Stm32Memory<uint>(handle, stm32Address, registerTemp.SR), "X8");
        }

        public MemoryElement<uint> ConfigRegister { get; private set; }
        public MemoryElement<uint> StatusRegister { get; private set; }

        private double R1 { get; set; }

        private double R2 { get; set; }

        private double R3 { get; set; }

        /// <summary>
        /// The casts assume CmdPot and CmdOhm still hold the types created in the constructor.
        /// Assigning any other type to either makes the cast throw InvalidCastException.
        /// </summary>
        public override void Initialize()
        {
            ((TinyTinaPt100CmdPotDacElement)CmdPot).Initialize(R1, R2, R3);
            ((TinyTinaPt100CmdOhmDacElement)CmdOhm).Initialize(R1, R2, R3);
        }
    }
}
