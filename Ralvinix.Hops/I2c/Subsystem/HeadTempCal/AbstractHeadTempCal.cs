/*
 * Maps the temperature calibration area held in a head EEPROM onto memory elements for display.
 * AbstractHeadTempCal adds nothing to AbstractSubsystem. TinyTinaHeadTempCal reads the area from
 * an STM32 device. For each of five channel groups (BaseTemp, Brf, Shg, Eta, Thg) it creates a
 * config word at the group's CR entry and a float setpoint at its SP entry of TinyTinaEepromMap.
 * AddElements lists a header, then all five configs, then all five setpoints.
 */
using System.Collections.Generic;
using Ralvinix.I2c.Device;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.System;
using Ralvinix.Hops.I2c.Component.TinaPt100;
using Ralvinix.Hops.I2c.Component.MainTec;

namespace Ralvinix.Hops.I2c.Subsystem.HeadTempCal
{
    /// <summary>
    /// This is sort of a place holder that doesn't hold anything.
    /// </summary>
    public abstract class AbstractHeadTempCal : AbstractSubsystem
    {
        protected AbstractHeadTempCal() { }

        /// <summary>
        /// Only forwards to the base, so subclasses can chain to it without special cases.
        /// </summary>
        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);
        }
    }

    /// <summary>
    /// Tiny Tina uses an STM32 chip as the HEAD EEPROM. 
    /// This also serves as the main temperature calibration
    /// </summary>
    public class TinyTinaHeadTempCal : AbstractHeadTempCal
    {
        /// <summary>
        /// Unlike CommonHeadEeprom, the slave address is supplied by the caller; every element
        /// shares it and the handle.
        /// </summary>
        public TinyTinaHeadTempCal(uint handle, byte slaveAddress)
        {
            // "X8" is the .NET hexadecimal format padded to eight digits, so a config word of 26
            // is shown as 0000001A.
            BaseConfig = new MemoryElement<uint>("HEAD EEPROM Main Temp Config", 
                new Stm32Memory<uint>(handle, slaveAddress, TinyTinaEepromMap.BaseTemp.CR), "X8");
            BrfConfig = new MemoryElement<uint>("HEAD EEPROM BRF Config", 
                new Stm32Memory<uint>(handle, slaveAddress, TinyTinaEepromMap.Brf.CR), "X8");
            ShgConfig = new MemoryElement<uint>("HEAD EEPROM SHG Config", 
                new Stm32Memory<uint>(handle, slaveAddress, TinyTinaEepromMap.Shg.CR), "X8");
            EtaConfig = new MemoryElement<uint>("HEAD EEPROM ETA Config", 
                new Stm32Memory<uint>(handle, slaveAddress, TinyTinaEepromMap.Eta.CR), "X8");
            ThgConfig = new MemoryElement<uint>("HEAD EEPROM THG Config", 
                new Stm32Memory<uint>(handle, slaveAddress, TinyTinaEepromMap.Thg.CR), "X8");

            // Setpoints are floats shown with three decimal places, read from the SP offset of the
            // same channel group as the matching config word.
            BaseSP = new MemoryElement<float>("HEAD EEPROM Main Temp SP", 
                new Stm32Memory<float>(handle, slaveAddress, TinyTinaEepromMap.BaseTemp.SP), "0.000");
            BrfSP = new MemoryElement<float>("HEAD EEPROM BRF SP", 
                new Stm32Memory<float>(handle, slaveAddress, TinyTinaEepromMap.Brf.SP), "0.000");
            ShgSP = new MemoryElement<float>("HEAD EEPROM SHG SP", 
                new Stm32Memory<float>(handle, slaveAddress, TinyTinaEepromMap.Shg.SP), "0.000");
            EtaSP = new MemoryElement<float>("HEAD EEPROM ETA SP", 
                new Stm32Memory<float>(handle, slaveAddress, TinyTinaEepromMap.Eta.SP), "0.000");
            ThgSP = new MemoryElement<float>("HEAD EEPROM THG SP", 
                new Stm32Memory<float>(handle, slaveAddress, TinyTinaEepromMap.Thg.SP), "0.000");
        }

        public MemoryElement<uint> BaseConfig { get; protected set; }
        public MemoryElement<uint> BrfConfig { get; protected set; }
        public MemoryElement<uint> ShgConfig { get; protected set; }
        public MemoryElement<uint> EtaConfig { get; protected set; }
        public MemoryElement<uint> ThgConfig { get; protected set; }

        public MemoryElement<float> BaseSP { get; protected set; }
        public MemoryElement<float> BrfSP { get; protected set; }
        public MemoryElement<float> ShgSP { get; protected set; }
        public MemoryElement<float> EtaSP { get; protected set; }
        public MemoryElement<float> ThgSP { get; protected set; }

        /// <summary>
        /// The order groups all config words before all setpoints rather than pairing them per
        /// channel, so BaseConfig and BaseSP end up five rows apart.
        /// </summary>
        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);
            AddDummy("********** TINY TINA HEAD EEPROM **********", ref list);
            Add(BaseConfig, ref list);
            Add(BrfConfig, ref list);
            Add(ShgConfig, ref list);
            Add(EtaConfig, ref list);
            Add(ThgConfig, ref list);
            Add(BaseSP, ref list);
            Add(BrfSP, ref list);
            Add(ShgSP, ref list);
            Add(EtaSP, ref list);
            Add(ThgSP, ref list);
        }
    }
}
