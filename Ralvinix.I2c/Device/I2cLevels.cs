/*
 * Adds level bookkeeping for devices with a fixed number of codes, such as the 4096 that ADS7828
 * passes.
 */
#region Using directives

using System;

#endregion Using directives

namespace Ralvinix.I2c.Device
{
    public abstract class I2cLevels : I2cBase
    {
        #region Constructors

        public I2cLevels(uint handle, byte i2cAddr, uint levels)
            : base(handle, i2cAddr)
        {
            Levels = (int)levels;
            // For 4096 levels, Intervals is 4095, the largest valid code. FullScale defaults to
            // it, so code * FullScale / Intervals returns the code unchanged until a subclass sets
            // another scale.
            Intervals = Levels - 1;
            FullScale = Intervals;

            OutOfRangeMessage = "Code out-of-range";
        }

        #endregion Constructors

        #region Properties

        public virtual int Levels { get; private set; }

        public double FullScale { get; protected set; }

        #endregion Properties

        #region Helper properties

        protected int Intervals { get; private set; }

        protected string OutOfRangeMessage { get; set; }

        #endregion Helper properties

        #region Methods

        /// <summary>
        /// Accepts 0 through Intervals inclusive: for 4096 levels, 4095 passes and 4096 throws with
        /// OutOfRangeMessage.
        /// </summary>
        protected void CheckCodeInRange(int code)
        {
            // throw exception if code is out of range

            if ((code < 0) || (code > Intervals))
            {
                throw new Exception(OutOfRangeMessage);
            }
        }

        #endregion Methods
    }
}
