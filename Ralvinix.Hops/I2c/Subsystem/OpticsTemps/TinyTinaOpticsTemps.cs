/*
 * Sets up four PT100 optics temperature channels, BRF, SHG, ETA and THG, all read through one
 * STM32 at the given address, and lists their elements for display. Each channel is a
 * TinyTinaPt100 stored both in its named property and in the OpticsTemps array, so code that
 * indexes the array and code that uses the names reach the same object. AddElements starts from
 * the base list and drops each channel's Fault element. It then appends five groups, each in BRF,
 * SHG, ETA, THG order.
 */
using Ralvinix.Hops.I2c.Component.TinaPt100;
using Ralvinix.Hops.I2c.Element;
using Ralvinix.Hops.I2c.Subsystem.TinaPt100;
using Ralvinix.Hops.I2c.System;
using System.Collections.Generic;
using TinyTinaPt100Temp = Ralvinix.Hops.I2c.Subsystem.TinyTinaPt100.TinyTinaPt100;

namespace Ralvinix.Hops.I2c.Subsystem.OpticsTemps {

    public class TinyTinaOpticsTemps : AbstractOpticsTemps {

        public TinyTinaOpticsTemps(uint handle, byte stm32Address) {
            // The array holds exactly four entries; indexes 0 to 3 match letters A to D.
            this.OpticsTemps = new AbstractTemp[4];

            // BRF passes 1194.0 as its first numeric value, while the other three channels pass
            // 1213.0; the 6490.0 and 243 values are shared by all four.
            Brf = this.OpticsTemps[0] = new Subsystem.TinyTinaPt100.TinyTinaPt100(handle, stm32Address,
                                                                                  "A", "BRF", TinyTinaRegisterMap.Brf, TinyTinaEepromMap.Brf,
                                                                                  1194.0, 6490.0, 243);
            Shg = this.OpticsTemps[1] = new Subsystem.TinyTinaPt100.TinyTinaPt100(handle, stm32Address,
                                                                                  "B", "SHG", TinyTinaRegisterMap.Shg, TinyTinaEepromMap.Shg,
                                                                                  1213.0, 6490.0, 243);
            Eta = this.OpticsTemps[2] = new Subsystem.TinyTinaPt100.TinyTinaPt100(handle, stm32Address,
                                                                                  "C", "ETA", TinyTinaRegisterMap.Eta, TinyTinaEepromMap.Eta,
                                                                                  1213.0, 6490.0, 243);
            Thg = this.OpticsTemps[3] = new Subsystem.TinyTinaPt100.TinyTinaPt100(handle, stm32Address,
                                                                                  "D", "THG", TinyTinaRegisterMap.Thg, TinyTinaEepromMap.Thg,
                                                                                  1213.0, 6490.0, 243);

        }

        public override void AddElements(ref List<PrimitiveElement> list) {
            base.AddElements(ref list);

            // Remove base class discrete inputs 
            try {
                // List.Remove returns false rather than throwing when an element is not present,
                // so this removes only what the base listing added.
                list.Remove(Brf.Fault);
                list.Remove(Shg.Fault);
                list.Remove(Thg.Fault);
                list.Remove(Eta.Fault);
            } catch { }

            // Add warmup elements
            Add(((TinyTinaPt100Temp)Brf).UnderTemp, ref list);
            Add(((TinyTinaPt100Temp)Shg).UnderTemp, ref list);
            Add(((TinyTinaPt100Temp)Eta).UnderTemp, ref list);
            Add(((TinyTinaPt100Temp)Thg).UnderTemp, ref list);

            // Add system temperature limit elements
            Add(((TinyTinaPt100Temp)Brf).OverTemp, ref list);
            Add(((TinyTinaPt100Temp)Shg).OverTemp, ref list);
            Add(((TinyTinaPt100Temp)Eta).OverTemp, ref list);
            Add(((TinyTinaPt100Temp)Thg).OverTemp, ref list);

            // Add fault actions
            Add(((TinyTinaPt100Temp)Brf).BreakInterlockOnFault, ref list);
            Add(((TinyTinaPt100Temp)Shg).BreakInterlockOnFault, ref list);
            Add(((TinyTinaPt100Temp)Eta).BreakInterlockOnFault, ref list);
            Add(((TinyTinaPt100Temp)Thg).BreakInterlockOnFault, ref list);

            // Add config status registers
            Add(((TinyTinaPt100Temp)Brf).ConfigRegister, ref list);
            Add(((TinyTinaPt100Temp)Shg).ConfigRegister, ref list);
            Add(((TinyTinaPt100Temp)Eta).ConfigRegister, ref list);
            Add(((TinyTinaPt100Temp)Thg).ConfigRegister, ref list);

            // Add fault status registers
            Add(((TinyTinaPt100Temp)Brf).StatusRegister, ref list);
            Add(((TinyTinaPt100Temp)Shg).StatusRegister, ref list);
            Add(((TinyTinaPt100Temp)Eta).StatusRegister, ref list);
            Add(((TinyTinaPt100Temp)Thg).StatusRegister, ref list);
        }
    }
}
