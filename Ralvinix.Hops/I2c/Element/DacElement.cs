/*
 * Lets callers read and write engineering values instead of raw DAC codes. Reads pass the device
 * code through CodeToValue, and writes pass the value through ValueToCode; subclasses override
 * just these two methods to change the conversion. By default the mapping is linear, with
 * FullScale corresponding to MaxLevel.
 */
namespace Ralvinix.Hops.I2c.Element
{
    public class DacElement : PrimitiveElement
    {
        public double FullScale { get; set; }
        protected string MsgOutOfRange { get; set; }
        protected IDac Dac { get; set; }

        /// <summary>
        /// Use this overload when the value scale differs from the code range. The other two
        /// overloads set FullScale to MaxLevel, so their values equal the codes.
        /// </summary>
        public DacElement(string description, IDac dac, double fullScale)
        {
            this.Dac = dac;
            this.Description = description;
            Format = "0.000";
            FullScale = fullScale;
            MsgOutOfRange = string.Empty;
        }

        public DacElement(string description, IDac dac, string format)
        {
            this.Dac = dac;
            this.Description = description;
            Format = format;
            FullScale = dac.MaxLevel;
            MsgOutOfRange = string.Empty;
        }
        public DacElement(string description, IDac dac)
        {
            this.Dac = dac;
            this.Description = description;
            Format = "0";
            FullScale = dac.MaxLevel;
            MsgOutOfRange = string.Empty;
        }

        public double ReadOutput()
        {
            return CodeToValue(Dac.ReadOutput());
        }

        public double ReadMemory()
        {
            return CodeToValue(Dac.ReadMemory());
        }

        public void WriteOutput(double value)
        {
            // Output and memory are converted the same way; only the IDac target differs.
            Dac.WriteOutput(ValueToCode(value));
        }

        public void WriteMemory(double value)
        {
            Dac.WriteMemory(ValueToCode(value));
        }

        protected virtual double CodeToValue(double code)
        {
            // With FullScale 10 and MaxLevel 255, code 255 reads 10 and code 127 reads about 4.98.
            return code * FullScale / Dac.MaxLevel;
        }

        protected virtual double ValueToCode(double value)
        {
            // The result is neither rounded nor clamped here, so a fractional code goes to the
            // IDac as computed.
            return value * Dac.MaxLevel / FullScale;
        }
    }
}
