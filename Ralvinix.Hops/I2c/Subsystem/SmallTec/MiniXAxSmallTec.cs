using Ralvinix.Hops.I2c.Component.SmallTec;
using Ralvinix.I2c.Device;

namespace Ralvinix.Hops.I2c.Subsystem.SmallTec
{
    public class MiniXAxSmallTec : AbstractSmallTec
    {
        private ADS7828 adcVref;
        
        public MiniXAxSmallTec(uint handle, string name, SmallTecCommon st)
            : base(handle, name, st)
        {
            // Init all ADC channels and don't need channels 0,1,4,6,7.
            // No need to keep track of active channels 2,3,5,8 at the top level
            // since they are exposed via ActOhm and ActDegC
            adcVref = new ADS7828(handle, st.AdcI2cSlaveAddress, st.AdcVrefCh, 5, "ADC");
        }

        public override void Initialize()
        {
            if (adcVref == null) { return; }
            // A single Vref reading goes to both ActOhm and ActDegC, so both conversions use the
            // same reference.
            double vref = adcVref.Read();
            ((SmallTecActOhmAdcElement)ActOhm).SetVref(vref);   // ActOhm
            ((SmallTecActDegCAdcElement)ActDegC).SetVref(vref); // ActDegC
        }
    }
}
