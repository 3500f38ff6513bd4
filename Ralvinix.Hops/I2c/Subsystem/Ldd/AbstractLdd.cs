using System.Collections.Generic;
using Ralvinix.Hops.I2c.Element;
using System;

namespace Ralvinix.Hops.I2c.Subsystem.Ldd
{
  /// <summary>
  /// Groups the laser diode driver's command DACs, actual ADCs and full scale values. Derived
  /// classes assign whichever ones the hardware has.
  /// </summary>
  public abstract class AbstractLdd : AbstractSubsystem
  {
    #region Constructors

    /// <summary>
    /// Every element starts null. A derived class leaves null any element its board does not have.
    /// </summary>
    public AbstractLdd(uint handle)
    {
      CurrentLimCmd = null;
      CurrentCmd = null;
      CurrentAct = null;

      PowerLimCmd = null;
      PowerCmd = null;
      PowerAct = null;

      PhotodiodeGain = null;

      HeadPowerLimCmd = null;
      HeadPowerActUV = null;
      HeadPowerActIR = null;

      FullScalePower = null;
      FullScaleCurrent = null;

      // This is the default upper gain bound; derived classes may change it.
      PhotodiodeGainMax = 1023;

      // NaN marks the current full scale as not yet known, so any arithmetic with it yields NaN
      // until it is set.
      FullScaleCurrentAmpsValue = Double.NaN;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Laser Diode Driver current limit command DAC
    /// </summary>
    public DacElement CurrentLimCmd
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser Diode Driver current command DAC
    /// </summary>
    public DacElement CurrentCmd
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser Diode Driver current actual ADC
    /// </summary>
    public AdcElement CurrentAct
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser Diode Driver power limit command DAC
    /// </summary>
    public DacElement PowerLimCmd
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser Diode Driver power command DAC
    /// </summary>
    public DacElement PowerCmd
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser Diode Driver power actual ADC
    /// </summary>
    public AdcElement PowerAct
    {
      get;
      protected set;
    }

    /// <summary>
    /// Laser Diode Driver power actual ADC raw value
    /// </summary>
    public AdcElement PowerActAdc
    {
      get;
      protected set;
    }

    /// <summary>
    /// photodiode gain
    /// </summary>
    public DacElement PhotodiodeGain
    {
      get;
      protected set;
    }

    /// <summary>
    /// head power limit command DAC
    /// </summary>
    public DacElement HeadPowerLimCmd
    {
      get;
      protected set;
    }

    public AdcElement HeadPowerActUV
    {
      get;
      protected set;
    }

    public AdcElement HeadPowerActIR
    {
      get;
      protected set;
    }

    /// <summary>
    /// The laser power full scale value (stored in the power supply EEPROM)
    /// </summary>
    public MemoryElement<float> FullScalePower
    {
      get;
      protected set;
    }

    /// <summary>
    /// The laser diode current full scale value (stored in the power supply EEPROM)
    /// </summary>
    public MemoryElement<float> FullScaleCurrent
    {
      get;
      protected set;
    }

    /// <summary>
    /// the OIC break event (per DFMW-003579)
    /// </summary>
    public OutputBitElement BreakInterlockOnFault
    {
      get;
      protected set;
    }

    public UInt16 PhotodiodeGainMax
    {
      get;
      protected set;
    }

    protected Double FullScaleCurrentAmpsValue
    {
      get;
      set;
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// This is an empty hook, so derived classes need not call the base.
    /// </summary>
    public virtual void Initialize()
    {

    }

    #endregion

    #region AbstractSubsystem Members

    /// <summary>
    /// The list order is the display order. Current comes first, then gain, power full scale,
    /// limits, command and actual power.
    /// </summary>
    public override void AddElements(ref List<PrimitiveElement> list)
    {
      base.AddElements(ref list);

      Add(new DummyElement("********** LDD **********"), ref list);

      Add(CurrentLimCmd, ref list);
      Add(CurrentCmd, ref list);
      Add(CurrentAct, ref list);

      Add(PhotodiodeGain, ref list);
      // PowerActAdc, FullScaleCurrent and BreakInterlockOnFault are not listed.
      Add(FullScalePower, ref list);
      Add(PowerLimCmd, ref list);
      Add(HeadPowerLimCmd, ref list);
      Add(PowerCmd, ref list);
      Add(PowerAct, ref list);
      Add(HeadPowerActUV, ref list);
      Add(HeadPowerActIR, ref list);
    }

    #endregion
  }
}
