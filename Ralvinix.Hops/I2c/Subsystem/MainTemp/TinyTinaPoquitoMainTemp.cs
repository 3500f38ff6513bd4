/*
 * Builds the main temperature controller elements for Tiny Tina-Poquito, all served by the STM32
 * controller at one I2C address. The three command elements share register SP and its EEPROM
 * location, showing the same value as degC, ohms or a pot code. Register PV gives the actual
 * temperature and VO the drive voltage. Bit 0 of CR is the enable, and bit 0 of SR is the fault
 * flag.
 */
namespace Ralvinix.Hops.I2c.Subsystem.MainTemp
{
    using global::System.Collections.Generic;
    using Ralvinix.Hops.I2c.Component.MainTec;
    using Ralvinix.Hops.I2c.Element;
    using Ralvinix.Hops.I2c.System;

    public class TinyTinaPoquitoMainTemp : AbstractMainTemp
    {
        #region Constructors

        public TinyTinaPoquitoMainTemp(uint handle)
            : base(handle)
        {
            string prefix = "Main ";
            byte i2cAddress = I2cAddress.Stm32.Controller;

            CmdDegC = new DacElement(prefix + "Temp Cmd (degC)", new Stm32Dac(handle, i2cAddress, TinyTinaRegisterMap.BaseTemp.SP,
                TinyTinaEepromMap.BaseTemp.SP), "0.000");
            CmdOhm = new TinyTinaMainTecCmdOhm(prefix + "Temp Cmd (ohm)", new Stm32Dac(handle, i2cAddress, TinyTinaRegisterMap.BaseTemp.SP,
             TinyTinaEepromMap.BaseTemp.SP));
            CmdPot = new TinyTinaMainTecCmdPot(prefix + "Temp Cmd (pot)", new Stm32Dac(handle, i2cAddress, TinyTinaRegisterMap.BaseTemp.SP,
             TinyTinaEepromMap.BaseTemp.SP));
            ActDegC = new AdcElement(prefix + "Temp Act (degC)", new Stm32Adc(handle, i2cAddress, TinyTinaRegisterMap.BaseTemp.PV), "0.000");
            DriveVolt = new AdcElement(prefix + "Drive (V)", new Stm32Adc(handle, i2cAddress, TinyTinaRegisterMap.BaseTemp.VO), "0.000");
            Enable = new OutputBitElement(prefix + "Enable", new Stm32OutputBit(handle, i2cAddress, TinyTinaRegisterMap.BaseTemp.CR, 0),
                "Enabled", "Disabled", false);
            Fault = new InputBitElement(prefix + "Fault", new Stm32InputBit(handle, i2cAddress, TinyTinaRegisterMap.BaseTemp.SR, 0),
                "Fault", "OK", false);
            // The full CR and SR words are also exposed, each shown as eight hex digits.
            ConfigRegister = new MemoryElement<uint>(prefix + "Config Register", new Stm32Memory<uint>(handle, i2cAddress,
                TinyTinaRegisterMap.BaseTemp.CR), "X8");
            StatusRegister = new MemoryElement<uint>(prefix + "Status Register", new Stm32Memory<uint>(handle, i2cAddress,
                TinyTinaRegisterMap.BaseTemp.SR), "X8");
        }

        #endregion

        #region Properties

        public MemoryElement<uint> ConfigRegister { get; private set; }

        public MemoryElement<uint> StatusRegister { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The two raw registers are added after the base elements, so they come last in the list.
        /// </summary>
        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);
            list.Add(ConfigRegister);
            list.Add(StatusRegister);
        }

        #endregion
    }
}
