/*
 * Exposes one laser head, reached over I2C, through a wide set of facade interfaces. Almost every
 * member reads a fresh subsystem object from LaserSystem and passes one of its read or write
 * methods as a delegate to the shared Get and Set helpers at the end of the class. Those helpers
 * simply invoke the delegate, so hardware exceptions reach the caller unchanged. Derived classes
 * must assign LaserSystem through its protected setter before any other member is used. Until then
 * every property access dereferences null and throws NullReferenceException. Interface members
 * that have no hardware behind them throw, return a fixed 0, or do nothing.
 */
namespace Ralvinix.Hops.I2c.Facade
{
    using global::System;
    using System = global::System;

    using Ralvinix.Hops.I2c.Subsystem;
    using Ralvinix.Hops.I2c.System;
    using Ralvinix.Hops.Facade;

    using Subsystem = Ralvinix.Hops.I2c.Subsystem;

	public abstract class I2cFacade :
		ILaserFacade,
        IController,
		IDiagnostic,
		IDigital,
		IFap,
		IFault,
		IHead,
		IIeee,
		ILdd,
		ITempBrf,
		ITempEta,
		ITempFap,
		ITempLbo,
		ITempMain,
		ITempOps,
		ITempRes,
		ITempShg,
        ITempThg,
        ITime
	{    
        // Private 

        #region Delegates

        protected delegate T GetDelegate<T>();
        /// <summary>
        /// SetDelegate and GetDelegate, declared together here, let the Get and Set helpers accept
        /// method groups such as CmdDegC.ReadOutput or CmdDegC.WriteOutput. The compiler infers T
        /// from the method's return or parameter type, so no explicit type argument is needed at
        /// most call sites.
        /// </summary>
        protected delegate void SetDelegate<T>(T value);

        #endregion

        /// <summary>
        /// Every use fetches LaserSystem.OpticsTemps.Eta again rather than caching it. If a derived
        /// class assigns a different LaserSystem, the ITempEta methods below follow it at once.
        /// </summary>
        private Subsystem.AbstractTemp Eta
        {
            get { return LaserSystem.OpticsTemps.Eta; }
        }

        /// <summary>
        /// Used only by the Eta calibration methods. The explicit cast throws InvalidCastException
        /// whenever the Eta subsystem of the current system is not an AbstractTinaPt100, so those
        /// calibration calls fail on such systems while the plain ITempEta methods still work.
        /// </summary>
        private Subsystem.TinaPt100.AbstractTinaPt100 Pt100Eta
        {
            get { return (Subsystem.TinaPt100.AbstractTinaPt100)LaserSystem.OpticsTemps.Eta; }
        }

        #region ITempEta Implementation

        /// <summary>
        /// The pot value is read as a double and the int cast truncates toward zero: a read of
        /// 127.9 yields 127 and -3.7 yields -3.
        /// </summary>
        public int GetEtaTempSetpointPot()
        {
            return (int)Get(Eta.CmdPot.ReadOutput);
        }

        /// <summary>
        /// The int is widened to double to match the WriteOutput signature. This widening is exact
        /// for every int value, so no information is lost on the way to the hardware.
        /// </summary>
        public void SetEtaTempSetpointPot(int pot)
        {
            Set(Eta.CmdPot.WriteOutput, (double)pot);
        }

        /// <summary>
        /// Reads the stored (Memory) pot value, which is a separate accessor from the live output
        /// value read by GetEtaTempSetpointPot. The same truncating int cast applies.
        /// </summary>
        public int GetEtaTempSetpointPotMemory()
        {
            return (int)Get(Eta.CmdPot.ReadMemory);
        }

        public void SetEtaTempSetpointPotMemory(int pot)
        {
            Set(Eta.CmdPot.WriteMemory, (double)pot);
        }

        /// <summary>
        /// Returns the temperature setpoint exactly as the CmdDegC object reports it. This facade
        /// does no conversion and no range check on the value.
        /// </summary>
        public double GetEtaTempSetpointDegC()
        {
            return Get(Eta.CmdDegC.ReadOutput);
        }

        public void SetEtaTempSetpointDegC(double degC)
        {
            Set(Eta.CmdDegC.WriteOutput, degC);
        }

        public double GetEtaTempSetpointDegCMemory()
        {
            return Get(Eta.CmdDegC.ReadMemory);
        }

        public void SetEtaTempSetpointDegCMemory(double degC)
        {
            Set(Eta.CmdDegC.WriteMemory, degC);
        }

        /// <summary>
        /// Resistance form of the same setpoint. The Volt methods below are derived from it and not
        /// read separately from the hardware.
        /// </summary>
        public double GetEtaTempSetpointOhm()
        {
            return Get(Eta.CmdOhm.ReadOutput);
        }

        public void SetEtaTempSetpointOhm(double ohm)
        {
            Set(Eta.CmdOhm.WriteOutput, ohm);
        }

        public double GetEtaTempSetpointOhmMemory()
        {
            return Get(Eta.CmdOhm.ReadMemory);
        }

        public void SetEtaTempSetpointOhmMemory(double ohm)
        {
            Set(Eta.CmdOhm.WriteMemory, ohm);
        }

        /// <summary>
        /// Volts are computed here, not read from the device, at a fixed 10000 ohms per volt. For
        /// example, a setpoint of 10960 ohm reads back as 1.096 V. Any error in the ohm read
        /// therefore appears scaled in the result.
        /// </summary>
        public double GetEtaTempSetpointVolt()
        {
            return (GetEtaTempSetpointOhm() / 10000.0);
        }

        /// <summary>
        /// Inverse of the getter: 1.1 V becomes an 11000 ohm write through SetEtaTempSetpointOhm.
        /// Negative or out-of-range volts are passed on unchecked.
        /// </summary>
        public void SetEtaTempSetpointVolt(double volt)
        {
            SetEtaTempSetpointOhm(10000.0 * volt);
        }

        /// <summary>
        /// The same 10000 ohms-per-volt scaling, applied to the Memory resistance setpoint instead
        /// of the live output setpoint.
        /// </summary>
        public double GetEtaTempSetpointVoltMemory()
        {
            return (GetEtaTempSetpointOhmMemory() / 10000.0);
        }

        public void SetEtaTempSetpointVoltMemory(double volt)
        {
            SetEtaTempSetpointOhmMemory(10000.0 * volt);
        }

        /// <summary>
        /// Reads the measured temperature through the ActDegC object. It is independent of the
        /// CmdDegC setpoint objects used by the methods above.
        /// </summary>
        public double GetEtaTempSenseDegC()
        {
            return Get(Eta.ActDegC.Read);
        }

        public double GetEtaTempSenseOhm()
        {
            return Get(Eta.ActOhm.Read);
        }

        /// <summary>
        /// Derived from the measured resistance with the same 10000 ohms-per-volt scaling used for
        /// the setpoint, so 10000 ohm reads as 1.0 V.
        /// </summary>
        public double GetEtaTempSenseVolt()
        {
            return (GetEtaTempSenseOhm() / 10000.0);
        }

        /// <summary>
        /// Returns a constant 0. No hardware is read, so callers cannot tell a real zero from this
        /// fixed value.
        /// </summary>
        public int GetEtaTempSenseAdc()
        {
            return 0;
        }

        public double GetEtaTempServoProcessVariableDegC()
        {
            throw new System.NotSupportedException("I2cFacade.GetEtaTempServoProcessVariableDegC supported.");
        }

        /// <summary>
        /// The servo diagnostic getters for Eta throw NotSupportedException in every case. Generic
        /// code that walks all ITempEta members must catch that exception or skip these members.
        /// </summary>
        public double GetEtaTempServoProportionalTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetEtaTempServoProportionalTerm not supported.");
        }

        public double GetEtaTempServoIntegralTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetEtaTempServoIntegralTerm  not supported.");
        }

        public double GetEtaTempServoDerivativeTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetEtaTempServoDerivativeTerm not supported.");
        }

        public double GetEtaTempServoOutput()
        {
            throw new System.NotSupportedException("I2cFacade.GetEtaTempServoOutput not supported.");
        }

        /// <summary>
        /// The only drive-related Eta value that is read from hardware. The drive setpoint pair
        /// below neither reads nor writes anything.
        /// </summary>
        public double GetEtaTempDriveVolt()
        {
            return Get(Eta.DriveVolt.Read);
        }

        /// <summary>
        /// Returns a fixed 0 regardless of the hardware state.
        /// </summary>
        public double GetEtaTempDriveSetpointVolt()
        {
            return 0;
        }

        /// <summary>
        /// The value is discarded. No write reaches the device, and no exception tells the caller
        /// that nothing happened.
        /// </summary>
        public void SetEtaTempDriveSetpointVolt(double volt)
        {
        }
 
        /// <summary>
        /// The driver and servo enable members for Eta throw NotSupportedException for both get and
        /// set.
        /// </summary>
        public bool GetEtaTempDriverEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetEtaTempDriverEnable not implemented.");
        }

        public void SetEtaTempDriverEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetEtaTempDriverEnable not implemented.");
        }

        public bool GetEtaTempServoEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetEtaTempServoEnable not implemented.");
        }

        public void SetEtaTempServoEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetEtaTempServoEnable not implemented.");
        }

        /// <summary>
        /// Reports a fault if any of three optional flags reads true. Each flag is tested for null
        /// first, so a subsystem that lacks, say, UnderTemp simply treats that flag as false. The
        /// checks short-circuit: when OverTemp reads true, the other two flags are never read over
        /// the bus.
        /// </summary>
        public bool GetEtaTempFault()
        {
            return (Eta.OverTemp != null && Get(Eta.OverTemp.Read)) ||
                   (Eta.UnderTemp != null && Get(Eta.UnderTemp.Read)) ||
                   (Eta.Fault != null && Get(Eta.Fault.Read));
        }

        /// <summary>
        /// Unlike the fault check, this method does not null-test BreakInterlockOnFault, so it
        /// requires that member to exist on the Eta subsystem.
        /// </summary>
        public bool GetEtaTempBreakInterlock()
        {
            return Get(Eta.BreakInterlockOnFault.Read);
        }

        /// <summary>
        /// Sets Eta only. SetBreakInterlockOnTemperatureFault near the end of the class sets this
        /// same flag on four optics channels in one call.
        /// </summary>
        public void SetEtaTempBreakInterlock(bool state)
        {
            Set(Eta.BreakInterlockOnFault.Write, state);
        }

        public uint GetEtaTempControlRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetEtaTempControlRegister not implemented.");
        }

        public void SetEtaTempControlRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetEtaTempControlRegister not implemented.");
        }

        public uint GetEtaTempControlRegisterMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetEtaTempControlRegisterMemory not implemented.");
        }

        public void SetEtaTempControlRegisterMemory(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetEtaTempControlRegisterMemory not implemented.");
        }

        public uint GetEtaTempStatusRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetEtaTempStatusRegister not implemented.");
        }

        public void SetEtaTempStatusRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetEtaTempStatusRegister not implemented.");
        }

        public double GetEtaTempAlarmThreshold()
        {
            throw new System.NotImplementedException("I2cFacade.GetEtaTempAlarmThreshold not implemented.");
        }

        public void SetEtaTempAlarmThreshold(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetEtaTempAlarmThreshold not implemented.");
        }

        public double GetEtaTempAlarmThresholdMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetEtaTempAlarmThresholdMemory not implemented.");
        }

        public void SetEtaTempAlarmThresholdMemory(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetEtaTempAlarmThresholdMemory not implemented.");
        }

        #endregion

        #region Eta Calibration

        /// <summary>
        /// Delegates to the Pt100 object through the casting property, so it throws
        /// InvalidCastException when Eta is not an AbstractTinaPt100. What "clear" means for the R
        /// values is decided by that object.
        /// </summary>
        public void ClearEtaTempCalibration()
        {
            Pt100Eta.ClearRValues();
        }

        /// <summary>
        /// Restores the Pt100 object's own default R values. The facade supplies no numbers itself.
        /// </summary>
        public void SetEtaTempCalibrationToDefault()
        {
            Pt100Eta.SetDefaultRValues();
        }

        /// <summary>
        /// Calibration offset read. The Read delegate's return type is widened to double for the
        /// interface.
        /// </summary>
        public double GetEtaTempCalibrationDT()
        {
            return Get(Pt100Eta.DT.Read);
        }

        /// <summary>
        /// The double is narrowed to float before writing, so about seven significant digits
        /// survive. For example, 0.123456789 is stored as roughly 0.1234568, and a later
        /// GetEtaTempCalibrationDT returns that rounded value.
        /// </summary>
        public void SetEtaTempCalibrationDT(double degC)
        {
            Set(Pt100Eta.DT.Write, (float)degC);
        }

        /// <summary>
        /// R1 to R4 follow the same pattern as DT: reads are returned as double, and writes are
        /// narrowed to float, with the precision loss that implies.
        /// </summary>
        public double GetEtaTempCalibrationR1()
        {
            return Get(Pt100Eta.R1.Read);
        }

        public void SetEtaTempCalibrationR1(double ohm)
        {
            Set(Pt100Eta.R1.Write, (float)ohm);
        }

        public double GetEtaTempCalibrationR2()
        {
            return Get(Pt100Eta.R2.Read);
        }

        public void SetEtaTempCalibrationR2(double ohm)
        {
            Set(Pt100Eta.R2.Write, (float)ohm);
        }

        public double GetEtaTempCalibrationR3()
        {
            return Get(Pt100Eta.R3.Read);
        }

        public void SetEtaTempCalibrationR3(double ohm)
        {
            Set(Pt100Eta.R3.Write, (float)ohm);
        }

        public double GetEtaTempCalibrationR4()
        {
            return Get(Pt100Eta.R4.Read);
        }

        public void SetEtaTempCalibrationR4(double ohm)
        {
            Set(Pt100Eta.R4.Write, (float)ohm);
        }

        #endregion

        /// <summary>
        /// Thg mirrors Eta: the subsystem is re-read from LaserSystem.OpticsTemps on every access.
        /// All ITempThg methods below act on this object.
        /// </summary>
        private Subsystem.AbstractTemp Thg
        {
            get { return LaserSystem.OpticsTemps.Thg; }
        }

        /// <summary>
        /// The cast to AbstractTinaPt100 throws InvalidCastException if the Thg subsystem is some
        /// other temperature type. Only the Thg calibration methods use this property.
        /// </summary>
        private Subsystem.TinaPt100.AbstractTinaPt100 Pt100Thg
        {
            get { return (Subsystem.TinaPt100.AbstractTinaPt100)LaserSystem.OpticsTemps.Thg; }
        }

        #region ITempThg Implementation

        /// <summary>
        /// The double pot reading is truncated toward zero by the int cast, so 42.99 becomes 42.
        /// </summary>
        public int GetThgTempSetpointPot()
        {
            return (int)Get(Thg.CmdPot.ReadOutput);
        }

        /// <summary>
        /// The widening from int to double is exact, so the pot value arrives unchanged at
        /// WriteOutput.
        /// </summary>
        public void SetThgTempSetpointPot(int pot)
        {
            Set(Thg.CmdPot.WriteOutput, (double)pot);
        }

        public int GetThgTempSetpointPotMemory()
        {
            return (int)Get(Thg.CmdPot.ReadMemory);
        }

        public void SetThgTempSetpointPotMemory(int pot)
        {
            Set(Thg.CmdPot.WriteMemory, (double)pot);
        }

        /// <summary>
        /// Returns the live degree setpoint as CmdDegC reports it. The Memory variant further down
        /// reads the stored copy through a separate accessor.
        /// </summary>
        public double GetThgTempSetpointDegC()
        {
            return Get(Thg.CmdDegC.ReadOutput);
        }

        public void SetThgTempSetpointDegC(double degC)
        {
            Set(Thg.CmdDegC.WriteOutput, degC);
        }

        public double GetThgTempSetpointDegCMemory()
        {
            return Get(Thg.CmdDegC.ReadMemory);
        }

        public void SetThgTempSetpointDegCMemory(double degC)
        {
            Set(Thg.CmdDegC.WriteMemory, degC);
        }

        /// <summary>
        /// Resistance setpoint. The Thg Volt methods are computed from this value rather than read
        /// separately.
        /// </summary>
        public double GetThgTempSetpointOhm()
        {
            return Get(Thg.CmdOhm.ReadOutput);
        }

        public void SetThgTempSetpointOhm(double ohm)
        {
            Set(Thg.CmdOhm.WriteOutput, ohm);
        }

        public double GetThgTempSetpointOhmMemory()
        {
            return Get(Thg.CmdOhm.ReadMemory);
        }

        public void SetThgTempSetpointOhmMemory(double ohm)
        {
            Set(Thg.CmdOhm.WriteMemory, ohm);
        }

        /// <summary>
        /// Fixed scaling of 10000 ohms per volt: a 9500 ohm setpoint is reported as 0.95 V.
        /// </summary>
        public double GetThgTempSetpointVolt()
        {
            return (GetThgTempSetpointOhm() / 10000.0);
        }

        /// <summary>
        /// 0.5 V becomes a 5000 ohm write through SetThgTempSetpointOhm. No limits are applied.
        /// </summary>
        public void SetThgTempSetpointVolt(double volt)
        {
            SetThgTempSetpointOhm(10000.0 * volt);
        }

        public double GetThgTempSetpointVoltMemory()
        {
            return (GetThgTempSetpointOhmMemory() / 10000.0);
        }

        public void SetThgTempSetpointVoltMemory(double volt)
        {
            SetThgTempSetpointOhmMemory(10000.0 * volt);
        }

        /// <summary>
        /// Measured temperature from ActDegC, independent of the commanded setpoint.
        /// </summary>
        public double GetThgTempSenseDegC()
        {
            return Get(Thg.ActDegC.Read);
        }

        public double GetThgTempSenseOhm()
        {
            return Get(Thg.ActOhm.Read);
        }

        /// <summary>
        /// Derived from the measured resistance at 10000 ohms per volt, so 11000 ohm reads as 1.1
        /// V.
        /// </summary>
        public double GetThgTempSenseVolt()
        {
            return (GetThgTempSenseOhm() / 10000.0);
        }

        /// <summary>
        /// Returns a constant 0. Nothing is read from the device.
        /// </summary>
        public int GetThgTempSenseAdc()
        {
            return 0;
        }

        public double GetThgTempServoProcessVariableDegC()
        {
            throw new System.NotSupportedException("I2cFacade.GetThgTempServoProcessVariableDegC supported.");
        }

        public double GetThgTempServoProportionalTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetThgTempServoProportionalTerm not supported.");
        }

        public double GetThgTempServoIntegralTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetThgTempServoIntegralTerm  not supported.");
        }

        public double GetThgTempServoDerivativeTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetThgTempServoDerivativeTerm not supported.");
        }

        public double GetThgTempServoOutput()
        {
            throw new System.NotSupportedException("I2cFacade.GetThgTempServoOutput not supported.");
        }

        /// <summary>
        /// Actual drive voltage read from Thg. The drive setpoint members below do not touch the
        /// hardware.
        /// </summary>
        public double GetThgTempDriveVolt()
        {
            return Get(Thg.DriveVolt.Read);
        }

        /// <summary>
        /// Returns a fixed 0.
        /// </summary>
        public double GetThgTempDriveSetpointVolt()
        {
            return 0;
        }

        /// <summary>
        /// The argument is ignored. No write happens.
        /// </summary>
        public void SetThgTempDriveSetpointVolt(double volt)
        {
        }
 
        public bool GetThgTempDriverEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetThgTempDriverEnable not implemented.");
        }

        public void SetThgTempDriverEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetThgTempDriverEnable not implemented.");
        }

        public bool GetThgTempServoEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetThgTempServoEnable not implemented.");
        }

        public void SetThgTempServoEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetThgTempServoEnable not implemented.");
        }

        /// <summary>
        /// True if OverTemp, UnderTemp or Fault reads true. An absent flag (null) counts as false.
        /// Evaluation stops at the first flag that reads true.
        /// </summary>
        public bool GetThgTempFault()
        {
            return (Thg.OverTemp != null && Get(Thg.OverTemp.Read)) ||
                   (Thg.UnderTemp != null && Get(Thg.UnderTemp.Read)) ||
                   (Thg.Fault != null && Get(Thg.Fault.Read));
        }

        /// <summary>
        /// Reads BreakInterlockOnFault with no null guard, unlike the optional fault flags tested
        /// in GetThgTempFault.
        /// </summary>
        public bool GetThgTempBreakInterlock()
        {
            return Get(Thg.BreakInterlockOnFault.Read);
        }

        public void SetThgTempBreakInterlock(bool state)
        {
            Set(Thg.BreakInterlockOnFault.Write, state);
        }

        public uint GetThgTempControlRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetThgTempControlRegister not implemented.");
        }

        public void SetThgTempControlRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetThgTempControlRegister not implemented.");
        }

        public uint GetThgTempControlRegisterMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetThgTempControlRegisterMemory not implemented.");
        }

        public void SetThgTempControlRegisterMemory(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetThgTempControlRegisterMemory not implemented.");
        }

        public uint GetThgTempStatusRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetThgTempStatusRegister not implemented.");
        }

        public void SetThgTempStatusRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetThgTempStatusRegister not implemented.");
        }

        public double GetThgTempAlarmThreshold()
        {
            throw new System.NotImplementedException("I2cFacade.GetThgTempAlarmThreshold not implemented.");
        }

        public void SetThgTempAlarmThreshold(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetThgTempAlarmThreshold not implemented.");
        }

        public double GetThgTempAlarmThresholdMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetThgTempAlarmThresholdMemory not implemented.");
        }

        public void SetThgTempAlarmThresholdMemory(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetThgTempAlarmThresholdMemory not implemented.");
        }

        #endregion

        #region Thg Calibration

        /// <summary>
        /// Goes through Pt100Thg, so it throws InvalidCastException when Thg is not an
        /// AbstractTinaPt100.
        /// </summary>
        public void ClearThgTempCalibration()
        {
            Pt100Thg.ClearRValues();
        }

        public void SetThgTempCalibrationToDefault()
        {
            Pt100Thg.SetDefaultRValues();
        }

        public double GetThgTempCalibrationDT()
        {
            return Get(Pt100Thg.DT.Read);
        }

        /// <summary>
        /// The offset is narrowed to float before writing, so it reads back with float precision
        /// rather than double.
        /// </summary>
        public void SetThgTempCalibrationDT(double degC)
        {
            Set(Pt100Thg.DT.Write, (float)degC);
        }

        public double GetThgTempCalibrationR1()
        {
            return Get(Pt100Thg.R1.Read);
        }

        public void SetThgTempCalibrationR1(double ohm)
        {
            Set(Pt100Thg.R1.Write, (float)ohm);
        }

        public double GetThgTempCalibrationR2()
        {
            return Get(Pt100Thg.R2.Read);
        }

        public void SetThgTempCalibrationR2(double ohm)
        {
            Set(Pt100Thg.R2.Write, (float)ohm);
        }

        public double GetThgTempCalibrationR3()
        {
            return Get(Pt100Thg.R3.Read);
        }

        public void SetThgTempCalibrationR3(double ohm)
        {
            Set(Pt100Thg.R3.Write, (float)ohm);
        }

        public double GetThgTempCalibrationR4()
        {
            return Get(Pt100Thg.R4.Read);
        }

        public void SetThgTempCalibrationR4(double ohm)
        {
            Set(Pt100Thg.R4.Write, (float)ohm);
        }

        #endregion

		#region IFap Implementation

		/// <summary>
		/// The FAP identity members throw NotSupportedException unconditionally.
		/// </summary>
		public string GetFapSerialNumber()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapSerialNumber(string fapSerialNumber)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public uint GetFapInstallationDate()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapInstallationDate(uint date)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		#endregion

        /// <summary>
        /// Shg is the subsystem that ITempShg uses. The Lbo properties further down also return
        /// LaserSystem.OpticsTemps.Shg, so Shg and Lbo calls reach the same object.
        /// </summary>
        private Subsystem.AbstractTemp Shg
        {
            get { return LaserSystem.OpticsTemps.Shg; }
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when the Shg subsystem is not an
        /// AbstractTinaPt100. The same cast also backs Pt100Lbo.
        /// </summary>
        private Subsystem.TinaPt100.AbstractTinaPt100 Pt100Shg
        {
            get { return (Subsystem.TinaPt100.AbstractTinaPt100)LaserSystem.OpticsTemps.Shg; }
        }

        #region ITempShg Implementation

        /// <summary>
        /// The double read is truncated toward zero by the int cast.
        /// </summary>
        public int GetShgTempSetpointPot()
        {
            return (int)Get(Shg.CmdPot.ReadOutput);
        }

        public void SetShgTempSetpointPot(int pot)
        {
            Set(Shg.CmdPot.WriteOutput, (double)pot);
        }

        public int GetShgTempSetpointPotMemory()
        {
            return (int)Get(Shg.CmdPot.ReadMemory);
        }

        public void SetShgTempSetpointPotMemory(int pot)
        {
            Set(Shg.CmdPot.WriteMemory, (double)pot);
        }

        public double GetShgTempSetpointDegC()
        {
            return Get(Shg.CmdDegC.ReadOutput);
        }

        /// <summary>
        /// A write through this method is visible through GetLboTempSetpointDegC, because Lbo and
        /// Shg share one subsystem object.
        /// </summary>
        public void SetShgTempSetpointDegC(double degC)
        {
            Set(Shg.CmdDegC.WriteOutput, degC);
        }

        public double GetShgTempSetpointDegCMemory()
        {
            return Get(Shg.CmdDegC.ReadMemory);
        }

        public void SetShgTempSetpointDegCMemory(double degC)
        {
            Set(Shg.CmdDegC.WriteMemory, degC);
        }

        public double GetShgTempSetpointOhm()
        {
            return Get(Shg.CmdOhm.ReadOutput);
        }

        public void SetShgTempSetpointOhm(double ohm)
        {
            Set(Shg.CmdOhm.WriteOutput, ohm);
        }

        public double GetShgTempSetpointOhmMemory()
        {
            return Get(Shg.CmdOhm.ReadMemory);
        }

        public void SetShgTempSetpointOhmMemory(double ohm)
        {
            Set(Shg.CmdOhm.WriteMemory, ohm);
        }

        /// <summary>
        /// Scaled at 10000 ohms per volt from the ohm setpoint: 12000 ohm gives 1.2 V.
        /// </summary>
        public double GetShgTempSetpointVolt()
        {
            return (GetShgTempSetpointOhm() / 10000.0);
        }

        public void SetShgTempSetpointVolt(double volt)
        {
            SetShgTempSetpointOhm(10000.0 * volt);
        }

        public double GetShgTempSetpointVoltMemory()
        {
            return (GetShgTempSetpointOhmMemory() / 10000.0);
        }

        /// <summary>
        /// Converts volts to ohms (0.8 V becomes 8000 ohm) and writes through the Memory ohm
        /// setter.
        /// </summary>
        public void SetShgTempSetpointVoltMemory(double volt)
        {
            SetShgTempSetpointOhmMemory(10000.0 * volt);
        }

        /// <summary>
        /// Measured temperature, read live from the ActDegC object.
        /// </summary>
        public double GetShgTempSenseDegC()
        {
            return Get(Shg.ActDegC.Read);
        }

        public double GetShgTempSenseOhm()
        {
            return Get(Shg.ActOhm.Read);
        }

        /// <summary>
        /// The measured resistance divided by 10000, so 10385 ohm reads as 1.0385 V.
        /// </summary>
        public double GetShgTempSenseVolt()
        {
            return (GetShgTempSenseOhm() / 10000.0);
        }

        public int GetShgTempSenseAdc()
        {
            return 0;
        }

        public double GetShgTempServoProcessVariableDegC()
        {
            throw new System.NotSupportedException("I2cFacade.GetShgTempServoProcessVariableDegC supported.");
        }

        public double GetShgTempServoProportionalTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetShgTempServoProportionalTerm not supported.");
        }

        public double GetShgTempServoIntegralTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetShgTempServoIntegralTerm  not supported.");
        }

        public double GetShgTempServoDerivativeTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetShgTempServoDerivativeTerm not supported.");
        }

        public double GetShgTempServoOutput()
        {
            throw new System.NotSupportedException("I2cFacade.GetShgTempServoOutput not supported.");
        }

        /// <summary>
        /// Actual Shg drive voltage. The drive setpoint members next to it neither read nor write
        /// hardware.
        /// </summary>
        public double GetShgTempDriveVolt()
        {
            return Get(Shg.DriveVolt.Read);
        }

        public double GetShgTempDriveSetpointVolt()
        {
            return 0;
        }

        /// <summary>
        /// The value is discarded and nothing is written.
        /// </summary>
        public void SetShgTempDriveSetpointVolt(double volt)
        {
        }
 
        public bool GetShgTempDriverEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetShgTempDriverEnable not implemented.");
        }

        public void SetShgTempDriverEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetShgTempDriverEnable not implemented.");
        }

        public bool GetShgTempServoEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetShgTempServoEnable not implemented.");
        }

        public void SetShgTempServoEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetShgTempServoEnable not implemented.");
        }

        /// <summary>
        /// OR of three optional flags. A null flag is skipped as false, and the reads stop at the
        /// first flag that is true.
        /// </summary>
        public bool GetShgTempFault()
        {
            return (Shg.OverTemp != null && Get(Shg.OverTemp.Read)) ||
                   (Shg.UnderTemp != null && Get(Shg.UnderTemp.Read)) ||
                   (Shg.Fault != null && Get(Shg.Fault.Read));
        }

        public bool GetShgTempBreakInterlock()
        {
            return Get(Shg.BreakInterlockOnFault.Read);
        }

        /// <summary>
        /// Writes the shared Shg/Lbo flag, so SetLboTempBreakInterlock changes the same setting.
        /// </summary>
        public void SetShgTempBreakInterlock(bool state)
        {
            Set(Shg.BreakInterlockOnFault.Write, state);
        }

        public uint GetShgTempControlRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetShgTempControlRegister not implemented.");
        }

        public void SetShgTempControlRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetShgTempControlRegister not implemented.");
        }

        public uint GetShgTempControlRegisterMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetShgTempControlRegisterMemory not implemented.");
        }

        public void SetShgTempControlRegisterMemory(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetShgTempControlRegisterMemory not implemented.");
        }

        public uint GetShgTempStatusRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetShgTempStatusRegister not implemented.");
        }

        public void SetShgTempStatusRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetShgTempStatusRegister not implemented.");
        }

        public double GetShgTempAlarmThreshold()
        {
            throw new System.NotImplementedException("I2cFacade.GetShgTempAlarmThreshold not implemented.");
        }

        public void SetShgTempAlarmThreshold(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetShgTempAlarmThreshold not implemented.");
        }

        public double GetShgTempAlarmThresholdMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetShgTempAlarmThresholdMemory not implemented.");
        }

        public void SetShgTempAlarmThresholdMemory(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetShgTempAlarmThresholdMemory not implemented.");
        }

        #endregion

        #region Shg Calibration

        /// <summary>
        /// Clears the R values on the object shared with ClearLboTempCalibration. An
        /// InvalidCastException is thrown when that object is not an AbstractTinaPt100.
        /// </summary>
        public void ClearShgTempCalibration()
        {
            Pt100Shg.ClearRValues();
        }

        public void SetShgTempCalibrationToDefault()
        {
            Pt100Shg.SetDefaultRValues();
        }

        public double GetShgTempCalibrationDT()
        {
            return Get(Pt100Shg.DT.Read);
        }

        public void SetShgTempCalibrationDT(double degC)
        {
            // Narrowed to float before the write. The Lbo calibration methods write the same DT
            // value.
            Set(Pt100Shg.DT.Write, (float)degC);
        }

        public double GetShgTempCalibrationR1()
        {
            return Get(Pt100Shg.R1.Read);
        }

        public void SetShgTempCalibrationR1(double ohm)
        {
            Set(Pt100Shg.R1.Write, (float)ohm);
        }

        public double GetShgTempCalibrationR2()
        {
            return Get(Pt100Shg.R2.Read);
        }

        public void SetShgTempCalibrationR2(double ohm)
        {
            Set(Pt100Shg.R2.Write, (float)ohm);
        }

        public double GetShgTempCalibrationR3()
        {
            return Get(Pt100Shg.R3.Read);
        }

        public void SetShgTempCalibrationR3(double ohm)
        {
            Set(Pt100Shg.R3.Write, (float)ohm);
        }

        public double GetShgTempCalibrationR4()
        {
            return Get(Pt100Shg.R4.Read);
        }

        public void SetShgTempCalibrationR4(double ohm)
        {
            Set(Pt100Shg.R4.Write, (float)ohm);
        }

        #endregion

		#region ITempOps Implementation

		/// <summary>
		/// Every OPS temperature member throws, with either NotSupportedException or
		/// NotImplementedException depending on the member.
		/// </summary>
		public double GetOpsTempSetpointDegC()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempSetpointDegC(double degC)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public double GetOpsTempSetpointDegCMemory()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempSetpointDegCMemory(double degC)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public double GetOpsTempSenseDegC()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		/// <summary>
		/// The servo diagnostics throw NotSupportedException here, as they do for the other
		/// temperature channels.
		/// </summary>
		public double GetOpsTempServoProcessVariableDegC()
		{
			throw new System.NotSupportedException("I2cFacade.GetOpsTempServoProcessVariableDegC supported.");
		}

		public double GetOpsTempServoProportionalTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetOpsTempServoProportionalTerm not supported.");
		}

		public double GetOpsTempServoIntegralTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetOpsTempServoIntegralTerm  not supported.");
		}

		public double GetOpsTempServoDerivativeTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetOpsTempServoDerivativeTerm not supported.");
		}

		public double GetOpsTempServoOutput()
		{
			throw new System.NotSupportedException("I2cFacade.GetOpsTempServoOutput not supported.");
		}

		public double GetOpsTempDriveVolt()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public double GetOpsTempDriveSetpointVolt()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempDriveSetpointVolt(double volt)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}
 
		public bool GetOpsTempDriverEnable()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempDriverEnable(bool state)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public bool GetOpsTempServoEnable()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempServoEnable(bool state)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public bool GetOpsTempFault()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public bool GetOpsTempBreakInterlock()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempBreakInterlock(bool state)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public uint GetOpsTempControlRegister()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempControlRegister(uint value)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public uint GetOpsTempControlRegisterMemory()
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public void SetOpsTempControlRegisterMemory(uint value)
		{
			throw new NotSupportedException("I2cFacade: OPS not supported.");
		}

		public uint GetOpsTempStatusRegister()
		{
			throw new System.NotImplementedException("I2cFacade.GetOpsTempStatusRegister not implemented.");
		}

		public void SetOpsTempStatusRegister(uint value)
		{
			throw new System.NotImplementedException("I2cFacade.SetOpsTempStatusRegister not implemented.");
		}

		public double GetOpsTempAlarmThreshold()
		{
			throw new System.NotImplementedException("I2cFacade.GetOpsTempAlarmThreshold not implemented.");
		}

		public void SetOpsTempAlarmThreshold(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetOpsTempAlarmThreshold not implemented.");
		}

		public double GetOpsTempAlarmThresholdMemory()
		{
			throw new System.NotImplementedException("I2cFacade.GetOpsTempAlarmThresholdMemory not implemented.");
		}

		public void SetOpsTempAlarmThresholdMemory(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetOpsTempAlarmThresholdMemory not implemented.");
		}

		#endregion

		#region IDigital Implementation

		/// <summary>
		/// Each IDigital getter is one Get call on a single Gpio line object. The bool comes
		/// straight from that line's Read method.
		/// </summary>
		public bool GetInterlockOkState()
		{
			return Get(LaserSystem.Gpio.InterlockOk.Read);
		}

		/// <summary>
		/// Reads the CdrhDelay line as the CDRH state.
		/// </summary>
		public bool GetCdrhState()
		{
			return Get(LaserSystem.Gpio.CdrhDelay.Read);
		}

		/// <summary>
		/// Reads the LddEnableAct line, so "laser on" here reflects that line's reported state
		/// rather than any command held in this class.
		/// </summary>
		public bool GetLaserOnState()
		{
			return Get(LaserSystem.Gpio.LddEnableAct.Read);
		}

        /// <summary>
        /// Reads the SystemFault line. For the numeric fault code, see GetLegacyFault.
        /// </summary>
        public bool GetSystemFaultState()
        {
            return Get(LaserSystem.Gpio.SystemFault.Read);
        }

        /// <summary>
        /// Reads back the commanded remote-enable line (RemoteEnableCmd). This line is not sensed
        /// separately, so the result shows what was requested.
        /// </summary>
        public bool GetRemoteMode()
        {
            return Get(LaserSystem.Gpio.RemoteEnableCmd.Read);
        }

        /// <summary>
        /// true selects remote mode and false selects local mode. The two parameterless methods
        /// below are built on this one.
        /// </summary>
        public void SetRemoteMode(bool state)
        {
            Set(LaserSystem.Gpio.RemoteEnableCmd.Write, state);
        }

        /// <summary>
        /// Same as SetRemoteMode(true).
        /// </summary>
        public void SetRemoteMode()
		{
			SetRemoteMode(true);
		}

		/// <summary>
		/// Same as SetRemoteMode(false). There is no separate local-mode line.
		/// </summary>
		public void SetLocalMode()
		{
	        SetRemoteMode(false);
		}

		/// <summary>
		/// Returns the commanded keyswitch line. GetVirtualKeyswitchSense reads the matching actual
		/// line, so the two can differ while the hardware settles.
		/// </summary>
		public bool GetVirtualKeyswitch()
		{
            return Get(LaserSystem.Gpio.KeyswitchCmd.Read);
		}

		public void SetVirtualKeyswitch(bool state)
		{
            Set(LaserSystem.Gpio.KeyswitchCmd.Write, state);
		}

		/// <summary>
		/// Reads KeyswitchAct, the actual-state counterpart of KeyswitchCmd.
		/// </summary>
		public bool GetVirtualKeyswitchSense()
		{
            return Get(LaserSystem.Gpio.KeyswitchAct.Read);
		}

		public bool GetPhyiscalKeyswitchSense()
		{
			throw new System.NotImplementedException("I2cFacade.GetPhyiscalKeyswitchSense not implemented.");
		}

		/// <summary>
		/// Commanded analog-enable line. The sensed counterpart is read by
		/// SetAnalogInputEnableSense.
		/// </summary>
		public bool GetAnalogInputEnable()
		{
            return Get(LaserSystem.Gpio.AnalogEnableCmd.Read);
		}

		public void SetAnalogInputEnable(bool state)
		{
            Set(LaserSystem.Gpio.AnalogEnableCmd.Write, state);
		}

		/// <summary>
		/// Despite the Set prefix, this method only reads the AnalogEnableAct line and changes
		/// nothing.
		/// </summary>
		public bool SetAnalogInputEnableSense()
		{
            return Get(LaserSystem.Gpio.AnalogEnableAct.Read);
		}

		/// <summary>
		/// Returns the commanded shutter state, not the sensed one.
		/// </summary>
		public bool GetShutterCommand()
		{
            return Get(LaserSystem.Gpio.ShutterCmd.Read);
		}

		public void SetShutterCommand(bool state)
		{
            Set(LaserSystem.Gpio.ShutterCmd.Write, state);
		}

		/// <summary>
		/// Sensed shutter position from ShutterAct. Comparing it with GetShutterCommand shows
		/// whether the shutter followed the command.
		/// </summary>
		public bool GetShutterSense()
		{
            return Get(LaserSystem.Gpio.ShutterAct.Read);
		}

		/// <summary>
		/// Raw GPIO words are read with an explicit uint type argument, so the Read delegate must
		/// return uint.
		/// </summary>
		public uint GetGpio0()
		{
            return Get<uint>(LaserSystem.Gpio.Gpio0.Read);
		}

		public uint GetGpio2()
		{
            return Get<uint>(LaserSystem.Gpio.Gpio2.Read);
		}

		public uint GetGpio4()
		{
            return Get<uint>(LaserSystem.Gpio.Gpio4.Read);
		}

		public uint GetGpio5()
		{
            return Get<uint>(LaserSystem.Gpio.Gpio5.Read);
		}

		public string GetControllerAdc()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerAdc not implemented.");
		}

		public string GetControllerDac()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerDac not implemented.");
		}

		public string GetControllerPwm()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerPwm not implemented.");
		}

		public string GetControllerGpio()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerGpio not implemented.");
		}

		public string GetHeadAdc()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadAdc not implemented.");
		}

		public string GetHeadDac()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadDac not implemented.");
		}

		public string GetHeadPwm()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadPwm not implemented.");
		}

		public string GetHeadGpio()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadGpio not implemented.");
		}

        /// <summary>
        /// The uint word is cast to ushort, which keeps only the low 16 bits: 0x00012345 is
        /// returned as 0x2345. The same holds for Gpio2, Gpio4 and Gpio5 below.
        /// </summary>
        public ushort GetLocoGpio0()
        {
            return (ushort)Get<uint>(LaserSystem.Gpio.Gpio0.Read);
        }

        public ushort GetLocoGpio2()
        {
            return (ushort)Get<uint>(LaserSystem.Gpio.Gpio2.Read);
        }

        public ushort GetLocoGpio4()
        {
            return (ushort)Get<uint>(LaserSystem.Gpio.Gpio4.Read);
        }

        public ushort GetLocoGpio5()
        {
            return (ushort)Get<uint>(LaserSystem.Gpio.Gpio5.Read);
        }

		#endregion

		#region ITempMain Implementation

		/// <summary>
		/// Main temperature reads go straight to LaserSystem.MainTemp on every call, with no
		/// private property in between. The double pot value is truncated by the int cast.
		/// </summary>
		public int GetMainTempSetpointPot()
		{
            return (int)Get(LaserSystem.MainTemp.CmdPot.ReadOutput);
		}

		/// <summary>
		/// The int is widened exactly to double for WriteOutput.
		/// </summary>
		public void SetMainTempSetpointPot(int pot)
		{
			Set(LaserSystem.MainTemp.CmdPot.WriteOutput, (double)pot);
		}

		public int GetMainTempSetpointPotMemory()
		{
            return (int)Get(LaserSystem.MainTemp.CmdPot.ReadMemory);
		}

		public void SetMainTempSetpointPotMemory(int pot)
		{
			Set(LaserSystem.MainTemp.CmdPot.WriteMemory, (double)pot);
		}

		/// <summary>
		/// Live degree setpoint of the main temperature channel, returned without conversion.
		/// </summary>
		public double GetMainTempSetpointDegC()
		{
            return Get(LaserSystem.MainTemp.CmdDegC.ReadOutput);
		}

		public void SetMainTempSetpointDegC(double degC)
		{
            Set(LaserSystem.MainTemp.CmdDegC.WriteOutput, degC);
		}

		public double GetMainTempSetpointDegCMemory()
		{
            return Get(LaserSystem.MainTemp.CmdDegC.ReadMemory);
		}

		public void SetMainTempSetpointDegCMemory(double degC)
		{
            Set(LaserSystem.MainTemp.CmdDegC.WriteMemory, degC);
		}

		/// <summary>
		/// Resistance setpoint of the main channel. Unlike the optics channels, the main-channel
		/// Volt members do not derive volts from this value.
		/// </summary>
		public double GetMainTempSetpointOhm()
		{
            return Get(LaserSystem.MainTemp.CmdOhm.ReadOutput);
		}

		public void SetMainTempSetpointOhm(double ohm)
		{
            Set(LaserSystem.MainTemp.CmdOhm.WriteOutput, ohm);
		}

		public double GetMainTempSetpointOhmMemory()
		{
            return Get(LaserSystem.MainTemp.CmdOhm.ReadMemory);
		}

		public void SetMainTempSetpointOhmMemory(double ohm)
		{
            Set(LaserSystem.MainTemp.CmdOhm.WriteMemory, ohm);
		}

		public double GetMainTempSetpointVolt()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempSetpointVolt not implemented.");
		}

		public void SetMainTempSetpointVolt(double volt)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempSetpointVolt not implemented.");
		}

		public double GetMainTempSetpointVoltMemory()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempSetpointVoltMemory not implemented.");
		}

		public void SetMainTempSetpointVoltMemory(double volt)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempSetpointVoltMemory not implemented.");
		}

		/// <summary>
		/// Measured main temperature, read through ActDegC.
		/// </summary>
		public double GetMainTempSenseDegC()
		{
            return Get(LaserSystem.MainTemp.ActDegC.Read);
		}

		public double GetMainTempSenseOhm()
		{
            return Get(LaserSystem.MainTemp.ActOhm.Read);
		}

		public double GetMainTempSenseVolt()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempSenseVolt not implemented.");
		}

		public int GetMainTempSenseAdc()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempSenseAdc not implemented.");
		}

		public double GetMainTempServoProcessVariableDegC()
		{
			throw new System.NotSupportedException("I2cFacade.GetMainTempServoProcessVariableDegC supported.");
		}

		public double GetMainTempServoProportionalTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetMainTempServoProportionalTerm not supported.");
		}

		public double GetMainTempServoIntegralTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetMainTempServoIntegralTerm  not supported.");
		}

		public double GetMainTempServoDerivativeTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetMainTempServoDerivativeTerm not supported.");
		}

		public double GetMainTempServoOutput()
		{
			throw new System.NotSupportedException("I2cFacade.GetMainTempServoOutput not supported.");
		}

		/// <summary>
		/// Actual drive voltage of the main temperature channel.
		/// </summary>
		public double GetMainTempDriveVolt()
		{
            return Get(LaserSystem.MainTemp.DriveVolt.Read);
		}

		public double GetMainTempDriveSetpointVolt()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempDriveSetpointVolt not implemented.");
		}

		public void SetMainTempDriveSetpointVolt(double volt)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempDriveSetpointVolt not implemented.");
		}
 
		public bool GetMainTempDriverEnable()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempDriverEnable not implemented.");
		}

		public void SetMainTempDriverEnable(bool state)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempDriverEnable not implemented.");
		}

		public bool GetMainTempServoEnable()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempServoEnable not implemented.");
		}

		public void SetMainTempServoEnable(bool state)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempServoEnable not implemented.");
		}

		public bool GetMainTempFault()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempFault not implemented.");
		}

		public bool GetMainTempBreakInterlock()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempBreakInterlock not implemented.");
		}

		public void SetMainTempBreakInterlock(bool state)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempBreakInterlock not implemented.");
		}

		public uint GetMainTempControlRegister()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempControlRegister not implemented.");
		}

		public void SetMainTempControlRegister(uint value)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempControlRegister not implemented.");
		}

		public uint GetMainTempControlRegisterMemory()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempControlRegisterMemory not implemented.");
		}

		public void SetMainTempControlRegisterMemory(uint value)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempControlRegisterMemory not implemented.");
		}

		public uint GetMainTempStatusRegister()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempStatusRegister not implemented.");
		}

		public void SetMainTempStatusRegister(uint value)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempStatusRegister not implemented.");
		}

		public double GetMainTempAlarmThreshold()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempAlarmThreshold not implemented.");
		}

		public void SetMainTempAlarmThreshold(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempAlarmThreshold not implemented.");
		}

		public double GetMainTempAlarmThresholdMemory()
		{
			throw new System.NotImplementedException("I2cFacade.GetMainTempAlarmThresholdMemory not implemented.");
		}

		public void SetMainTempAlarmThresholdMemory(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetMainTempAlarmThresholdMemory not implemented.");
		}

		#endregion

        #region ITime Implementation

        /// <summary>
        /// The FAP and system hour counters and the system cycle counters throw
        /// NotSupportedException. Only the head hour members below reach hardware.
        /// </summary>
        public double GetFapBoardHours()
        {
            throw new NotSupportedException("I2cFacade: FAP time not supported."); 
        }

        public void SetFapBoardHours(double hours)
        {
            throw new NotSupportedException("I2cFacade: FAP time not supported."); 
        }

        public double GetFapHours()
        {
            throw new NotSupportedException("I2cFacade: FAP time not supported."); 
        }

        public void SetFapHours(double hours)
        {
            throw new NotSupportedException("I2cFacade: FAP time not supported."); 
        }

        public double GetSystemHours()
        {
            throw new NotSupportedException("I2cFacade: System time not supported."); 
        }
 
        public void SetSystemHours(double hours)
        {
            throw new NotSupportedException("I2cFacade: System time not supported."); 
        }
 
        /// <summary>
        /// Total head hours, read through the HourMeter object.
        /// </summary>
        public double GetHeadHours()
        {
            return Get(LaserSystem.HourMeter.GetTotalHours);
        }

        /// <summary>
        /// Chip hours come from a separate HourMeter accessor. This class does not add them to or
        /// subtract them from the total.
        /// </summary>
        public double GetHeadChipHours()
        {
            return Get(LaserSystem.HourMeter.GetChipHours);
        }

        /// <summary>
        /// Offset hours as HourMeter reports them. Any combination with the total is done inside
        /// HourMeter, not here.
        /// </summary>
        public double GetHeadOffsetHours()
        {
            return Get(LaserSystem.HourMeter.GetOffsetHours);
        }

        /// <summary>
        /// Writes only the total; chip and offset hours are not touched by this method.
        /// </summary>
        public void SetHeadHours(double hours)
        {
            Set(LaserSystem.HourMeter.SetTotalHours, hours);
        }

        /// <summary>
        /// Calls HourMeter.Configure directly, without the Set/Get helpers, and returns its string
        /// result unchanged.
        /// </summary>
        public string ConfigureHeadHourMeter()
        {
            return LaserSystem.HourMeter.Configure();
        }

        public int GetSystemCycles()
        {
            throw new NotSupportedException("I2cFacade: System cycles not supported."); 
        }

        public void SetSystemCycles(int cycles)
        {
            throw new NotSupportedException("I2cFacade: System cycles not supported."); 
        }

        #endregion

		#region ILdd Implementation

        /// <summary>
        /// Each ILdd setpoint or limit has four members: live output read, live output write,
        /// Memory read and Memory write. Each member is a single call on the matching Ldd command
        /// object.
        /// </summary>
        public double GetCurrentSetpoint()
        {
			return Get(LaserSystem.Ldd.CurrentCmd.ReadOutput);
        }

        /// <summary>
        /// The current is passed on unchecked. Comparing it against GetCurrentLimit is not done
        /// here.
        /// </summary>
        public void SetCurrentSetpoint(double current)
        {
            Set(LaserSystem.Ldd.CurrentCmd.WriteOutput, current);
        }
 
        /// <summary>
        /// Reads the stored copy of the current setpoint through ReadMemory, separate from the live
        /// output value.
        /// </summary>
        public double GetCurrentSetpointMemory()
        {
            return Get(LaserSystem.Ldd.CurrentCmd.ReadMemory);
        }

        public void SetCurrentSetpointMemory(double current)
        {
            Set(LaserSystem.Ldd.CurrentCmd.WriteMemory, current);
        }

        /// <summary>
        /// Live current limit from CurrentLimCmd. The same object's Memory accessors back the next
        /// two methods.
        /// </summary>
        public double GetCurrentLimit()
        {
            return Get(LaserSystem.Ldd.CurrentLimCmd.ReadOutput);
        }

        public void SetCurrentLimit(double currentLimit)
        {
            Set(LaserSystem.Ldd.CurrentLimCmd.WriteOutput, currentLimit);
        }

        public double GetCurrentLimitMemory()
        {
            return Get(LaserSystem.Ldd.CurrentLimCmd.ReadMemory);
        }

        public void SetCurrentLimitMemory(double currentLimit)
        {
            Set(LaserSystem.Ldd.CurrentLimCmd.WriteMemory, currentLimit);
        }

        /// <summary>
        /// Measured current from CurrentAct, as opposed to the commanded CurrentCmd.
        /// </summary>
        public double GetCurrentSense()
        {
            return Get(LaserSystem.Ldd.CurrentAct.Read);
        }

        /// <summary>
        /// Power setpoint members follow the same output/Memory pattern as the current members,
        /// using PowerCmd.
        /// </summary>
        public double GetPowerSetpoint()
        {
            return Get(LaserSystem.Ldd.PowerCmd.ReadOutput);
        }

        public void SetPowerSetpoint(double power)
        {
            Set(LaserSystem.Ldd.PowerCmd.WriteOutput, power);
        }
 
        public double GetPowerSetpointMemory()
        {
            return Get(LaserSystem.Ldd.PowerCmd.ReadMemory);
        }

        public void SetPowerSetpointMemory(double power)
        {
            Set(LaserSystem.Ldd.PowerCmd.WriteMemory, power);
        }

        public double GetPowerLimit()
        {
            return Get(LaserSystem.Ldd.PowerLimCmd.ReadOutput);
        }

        public void SetPowerLimit(double powerLimit)
        {
            Set(LaserSystem.Ldd.PowerLimCmd.WriteOutput, powerLimit);
        }

        public double GetPowerLimitMemory()
        {
            return Get(LaserSystem.Ldd.PowerLimCmd.ReadMemory);
        }

        public void SetPowerLimitMemory(double powerLimit)
        {
            Set(LaserSystem.Ldd.PowerLimCmd.WriteMemory, powerLimit);
        }

        /// <summary>
        /// Head power limit is a separate command object (HeadPowerLimCmd) from the power limit
        /// above. Setting one does not change the other in this code.
        /// </summary>
        public double GetHeadPowerLimit()
        {
            return Get(LaserSystem.Ldd.HeadPowerLimCmd.ReadOutput);
        }

        public void SetHeadPowerLimit(double powerLimit)
        {
            Set(LaserSystem.Ldd.HeadPowerLimCmd.WriteOutput, powerLimit);
        }

        public double GetHeadPowerLimitMemory()
        {
            return Get(LaserSystem.Ldd.HeadPowerLimCmd.ReadMemory);
        }

        public void SetHeadPowerLimitMemory(double powerLimit)
        {
            Set(LaserSystem.Ldd.HeadPowerLimCmd.WriteMemory, powerLimit);
        }

        /// <summary>
        /// The rated power in Memory and the head power sense throw NotSupportedException.
        /// </summary>
        public double GetPowerRatedMemory()
        {
			throw new NotSupportedException("I2cFacade.GetPowerRatedMemory not supported."); 
		}

        public void SetPowerRatedMemory(double power)
        {
			throw new NotSupportedException("I2cFacade.SetPowerRatedMemory not supported."); 
        }

        /// <summary>
        /// Measured power from PowerAct, in whatever units the Ldd object returns.
        /// </summary>
        public double GetPowerSense()
        {
			return Get(LaserSystem.Ldd.PowerAct.Read);
        }

        /// <summary>
        /// The raw reading is truncated by the int cast and then widened back to double, so 512.8
        /// is returned as 512.0.
        /// </summary>
        public double GetPowerSenseAdc()
        {
            return (int)Get(LaserSystem.Ldd.PowerActAdc.Read);
        }

        public double GetHeadPowerSense()
        {
			throw new NotSupportedException("I2cFacade.GetHeadPowerSense not supported."); 
        }

        /// <summary>
        /// The two LDD voltage sense getters return a fixed 0 and read nothing.
        /// </summary>
        public double GetLddVoltageCommandSense()
        {
            return 0;
        }

        public double GetLddVoltageOutputSense()
        {
            return 0;
        }

        public double GetPowerFullScale()
        {
            throw new System.NotImplementedException("I2cFacade.GetPowerFullScale not applicable.");
        }

        public void SetPowerFullScale(double powerFullScale)
        {
            throw new System.NotImplementedException("I2cFacade.SetPowerFullScale not applicable.");
        }

        /// <summary>
        /// Reads full-scale power from the head EEPROM, not from the Ldd object that the setter
        /// also writes.
        /// </summary>
        public double GetPowerFullScaleMemory()
        {
            return Get(LaserSystem.HeadEeprom.PowerFullScale.Read);
        }

        /// <summary>
        /// Writes the value to two places, head EEPROM first and then the Ldd full-scale register,
        /// both narrowed to float. If the first write throws, the second is never made.
        /// </summary>
        public void SetPowerFullScaleMemory(double powerFullScale)
        {
            Set(LaserSystem.HeadEeprom.PowerFullScale.Write, (float)powerFullScale);
            // The Ldd copy is written second. GetPowerFullScaleMemory reads only the EEPROM copy,
            // so that getter cannot show whether this write happened.
            Set(LaserSystem.Ldd.FullScalePower.Write, (float)powerFullScale);
        }

        /// <summary>
        /// The double read is converted to ushort. Fractions are dropped, so 37.6 becomes 37.
        /// </summary>
        public ushort GetPhotodiodeGain()
        {
            return (ushort)Get(LaserSystem.Ldd.PhotodiodeGain.ReadOutput);
        }

        /// <summary>
        /// The ushort is widened exactly to double for WriteOutput.
        /// </summary>
        public void SetPhotodiodeGain(ushort gain)
        {
            Set(LaserSystem.Ldd.PhotodiodeGain.WriteOutput, (double)gain);
        }

        public ushort GetPhotodiodeGainMemory()
        {
            return (ushort)Get(LaserSystem.Ldd.PhotodiodeGain.ReadMemory);
        }

        public void SetPhotodiodeGainMemory(ushort gain)
        {
            Set(LaserSystem.Ldd.PhotodiodeGain.WriteMemory, (double)gain);
        }

        /// <summary>
        /// Returned directly from the Ldd property without the Get helper. It gives the upper bound
        /// of the gain for callers, but the gain setters do not enforce it.
        /// </summary>
        public ushort GetPhotodiodeGainMaximum()
        {
            return LaserSystem.Ldd.PhotodiodeGainMax;
        }

        /// <summary>
        /// Reads the commanded current-mode line. true means current mode and false means power
        /// mode.
        /// </summary>
        public bool GetCurrentMode()
        {
            return Get(LaserSystem.Gpio.CurrentModeCmd.Read);
        }

        /// <summary>
        /// An alias for GetCurrentMode, reading the same commanded line.
        /// </summary>
        public bool IsCurrentMode()
        {
            return GetCurrentMode();
        }

        /// <summary>
        /// The negation of the commanded line, so power mode and current mode are always reported
        /// as opposites here.
        /// </summary>
        public bool IsPowerMode()
        {
            return !GetCurrentMode();
        }

        /// <summary>
        /// Reads CurrentModeAct, the sensed state. It can differ from the commanded line read by
        /// GetCurrentMode and IsCurrentMode.
        /// </summary>
        public bool GetCurrentModeSense()
        {
            return Get(LaserSystem.Gpio.CurrentModeAct.Read);
        }

        /// <summary>
        /// true selects current mode and false selects power mode, through the CurrentModeCmd line.
        /// </summary>
        public void SetCurrentMode(bool state)
        {
            Set(LaserSystem.Gpio.CurrentModeCmd.Write, state);
        }

        /// <summary>
        /// Same as SetCurrentMode(true).
        /// </summary>
        public void SetCurrentMode()
		{
            SetCurrentMode(true);
		}

		/// <summary>
		/// Power mode is expressed only as current mode false; there is no separate power-mode
		/// line.
		/// </summary>
		public void SetPowerMode()
		{
	        SetCurrentMode(false);
		}

        /// <summary>
        /// The LDD register members throw NotSupportedException unconditionally.
        /// </summary>
        public uint GetLddControlRegister()
        {
			throw new NotSupportedException("I2cFacade.GetLddControlRegister not supported."); 
        }

        public void SetLddControlRegister(uint value)
        {
			throw new NotSupportedException("I2cFacade.SetLddControlRegister not supported."); 
        }

        public uint GetLddControlRegisterMemory()
        {
			throw new NotSupportedException("I2cFacade.GetLddControlRegisterMemory not supported."); 
        }

        public void SetLddControlRegisterMemory(uint value)
        {
			throw new NotSupportedException("I2cFacade.SetLddControlRegisterMemory not supported."); 
        }

        public uint GetLddStatusRegister()
        {
			throw new NotSupportedException("I2cFacade.GetLddStatusRegister not supported."); 
        }

        public void SetLddStatusRegister(uint value)
        {
			throw new NotSupportedException("I2cFacade.SetLddStatusRegister not supported."); 
        }

        /// <summary>
        /// The Polc trim and over-current members all throw NotSupportedException.
        /// </summary>
        public double GetPolcTrimResistance()
        {
            throw new System.NotSupportedException("I2cFacade.GetPolcTrimResistance not applicable.");
        }

        public void SetPolcTrimResistance(double resistance)
        {
            throw new System.NotSupportedException("I2cFacade.SetPolcTrimResistance not applicable.");
        }

        public double GetPolcOverCurrentWarningLimit()
        {
            throw new System.NotSupportedException("I2cFacade.GetPolcOverCurrentWarningLimit not applicable.");
        }

        public void SetPolcOverCurrentWarningLimit(double current)
        {
            throw new System.NotSupportedException("I2cFacade.SetPolcOverCurrentWarningLimit not applicable.");
        }

        public double GetPolcOverCurrentFaultLimit()
        {
            throw new System.NotSupportedException("I2cFacade.GetPolcOverCurrentFaultLimit not applicable.");
        }

        public void SetPolcOverCurrentFaultLimit(double current)
        {
            throw new System.NotSupportedException("I2cFacade.SetPolcOverCurrentFaultLimit not applicable.");
        }

        public byte GetPolcOverCurrentFaultResponse()
        {
            throw new System.NotSupportedException("I2cFacade.GetPolcOverCurrentFaultResponse not applicable.");
        }

        public void SetPolcOverCurrentFaultResponse(byte response)
        {
            throw new System.NotSupportedException("I2cFacade.SetPolcOverCurrentFaultResponse not applicable.");
        }

        #endregion

        #region IController Implementation

        /// <summary>
        /// Read from the head EEPROM object, even though it is the controller version. The Read
        /// call is made directly rather than through the Get helper.
        /// </summary>
        public string GetControllerFirmwareVersion()
		{
            return LaserSystem.HeadEeprom.DataControllerFirmwareVersion.Read();
		}

		public void RebootControllerFirmware()
		{
			throw new System.NotImplementedException("I2cFacade.RebootControllerFirmware not implemented.");
		}

		/// <summary>
		/// The controller serial number lives in the controller EEPROM, unlike the head serial
		/// number further down.
		/// </summary>
		public string GetControllerSerialNumber()
		{
            return Get(LaserSystem.ControllerEeprom.ControllerSerialNumber.Read);
		}

		public void SetControllerSerialNumber(string controllerSerialNumber)
		{
            Set(LaserSystem.ControllerEeprom.ControllerSerialNumber.Write, controllerSerialNumber);
		}

		public string GetControllerPartNumber()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerPartNumber not implemented.");
		}

		public void SetControllerPartNumber(string controllerPartNumber)
		{
			throw new System.NotImplementedException("I2cFacade.SetControllerPartNumber not implemented.");
		}

		public uint GetControllerManufactureDate()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerManufactureDate not implemented.");
		}

		public void SetControllerManufactureDate(uint date)
		{
			throw new System.NotImplementedException("I2cFacade.SetControllerManufactureDate not implemented.");
		}

		public uint GetControllerCalibrationDate()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerCalibrationDate not implemented.");
		}

		public void SetControllerCalibrationDate(uint date)
		{
			throw new System.NotImplementedException("I2cFacade.SetControllerCalibrationDate not implemented.");
		}

		public string GetControllerBoardPartNumber()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerBoardPartNumber not implemented.");
		}

		public void SetControllerBoardPartNumber(string controllerBoardPartNumber)
		{
			throw new System.NotImplementedException("I2cFacade.SetControllerBoardPartNumber not implemented.");
		}

		public string GetControllerBoardSerialNumber()
		{
			throw new System.NotImplementedException("I2cFacade.GetControllerBoardSerialNumber not implemented.");
		}

		public void SetControllerBoardSerialNumber(string controllerBoardSerialNumber)
		{
			throw new System.NotImplementedException("I2cFacade.SetControllerBoardSerialNumber not implemented.");
		}

		/// <summary>
		/// Reads the head type stored in the controller EEPROM. GetHeadType reads the copy in the
		/// head EEPROM, so the two can disagree.
		/// </summary>
		public string GetControllerHeadType()
		{
            return Get(LaserSystem.ControllerEeprom.HeadType.Read);
		}

		#endregion

		#region IHead Implementation

		/// <summary>
		/// Head firmware version, read from the head EEPROM by a direct call.
		/// </summary>
		public string GetHeadFirmwareVersion()
		{
            return LaserSystem.HeadEeprom.DataHeadFirmwareVersion.Read();
		}

		public void RebootHeadFirmware()
		{
			throw new System.NotImplementedException("I2cFacade.RebootHeadFirmware not implemented.");
		}

		public string GetHeadPartNumber()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadPartNumber not implemented.");
		}

		public void SetHeadPartNumber(string headPartNumber)
		{
			throw new System.NotImplementedException("I2cFacade.SetHeadPartNumber not implemented.");
		}

		/// <summary>
		/// Serial number string read from the head EEPROM. SetHeadSerialNumber writes the same
		/// field.
		/// </summary>
		public string GetHeadSerialNumber()
		{
            return Get(LaserSystem.HeadEeprom.HeadSerialNumber.Read);
		}

		public void SetHeadSerialNumber(string headSerialNumber)
		{
            Set(LaserSystem.HeadEeprom.HeadSerialNumber.Write, headSerialNumber);
		}

		/// <summary>
		/// Head type from the head EEPROM. Compare with GetControllerHeadType, which reads the
		/// controller EEPROM copy.
		/// </summary>
		public string GetHeadType()
		{
            return Get(LaserSystem.HeadEeprom.HeadType.Read);
		}

		public void SetHeadType(string headType)
		{
            Set(LaserSystem.HeadEeprom.HeadType.Write, headType);
        }

		public uint GetHeadManufactureDate()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadManufactureDate not implemented.");
		}

		public void SetHeadManufactureDate(uint date)
		{
			throw new System.NotImplementedException("I2cFacade.SetHeadManufactureDate not implemented.");
		}

		public uint GetHeadCalibrationDate()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadCalibrationDate not implemented.");
		}

		public void SetHeadCalibrationDate(uint date)
		{
			throw new System.NotImplementedException("I2cFacade.SetHeadCalibrationDate not implemented.");
		}

		public double GetHeadPowerRated()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadPowerRated not implemented.");
		}

		public void SetHeadPowerRated(double power)
		{
			throw new System.NotImplementedException("I2cFacade.SetHeadPowerRated not implemented.");
		}

		public double GetHeadWavelength()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadWavelength not implemented.");
		}

		public void SetHeadWavelength(double wavelength)
		{
			throw new System.NotImplementedException("I2cFacade.SetHeadWavelength not implemented.");
		}

		/// <summary>
		/// Board revision string from the head EEPROM. The matching setter writes it back through
		/// the same object.
		/// </summary>
		public string GetHeadBoardRevision()
		{
            return Get(LaserSystem.HeadEeprom.BoardRev.Read);
		}

		public void SetHeadBoardRevision(string headBoardRevision)
		{
            Set(LaserSystem.HeadEeprom.BoardRev.Write, headBoardRevision);
		}

		public string GetHeadBoardPartNumber()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadBoardPartNumber not implemented.");
		}

		public void SetHeadBoardPartNumber(string headBoardPartNumber)
		{
			throw new System.NotImplementedException("I2cFacade.SetHeadBoardPartNumber not implemented.");
		}

		public string GetHeadBoardSerialNumber()
		{
			throw new System.NotImplementedException("I2cFacade.GetHeadBoardSerialNumber not implemented.");
		}

		public void SetHeadBoardSerialNumber(string headBoardSerialNumber)
		{
			throw new System.NotImplementedException("I2cFacade.SetHeadBoardSerialNumber not implemented.");
		}

		#endregion

		#region IHead Configuration Implementation

		/// <summary>
		/// The four configuration bytes are separate EEPROM fields read with an explicit byte type
		/// argument. GetConfigurationWord combines them.
		/// </summary>
		public byte GetConfigurationByte0()
		{
            return Get<byte>(LaserSystem.HeadEeprom.Config0.Read);
		}

		/// <summary>
		/// Writes a single byte. The other three configuration bytes are left as they are.
		/// </summary>
		public void SetConfigurationByte0(byte value)
		{
            Set(LaserSystem.HeadEeprom.Config0.Write, value);
		}

		public byte GetConfigurationByte1()
		{
            return Get<byte>(LaserSystem.HeadEeprom.Config1.Read);
		}

		public void SetConfigurationByte1(byte value)
		{
            Set(LaserSystem.HeadEeprom.Config1.Write, value);
		}

		public byte GetConfigurationByte2()
		{
            return Get<byte>(LaserSystem.HeadEeprom.Config2.Read);
		}

		public void SetConfigurationByte2(byte value)
		{
            Set(LaserSystem.HeadEeprom.Config2.Write, value);
		}

		public byte GetConfigurationByte3()
		{
            return Get<byte>(LaserSystem.HeadEeprom.Config3.Read);
		}

		public void SetConfigurationByte3(byte value)
		{
            Set(LaserSystem.HeadEeprom.Config3.Write, value);
		}

		/// <summary>
		/// Builds a 32-bit word with byte 3 as the most significant byte, using four separate
		/// EEPROM reads.
		/// </summary>
		public uint GetConfigurationWord()
		{
			// The bytes are shifted into non-overlapping positions, so addition here equals
			// bitwise OR. For example, bytes 3..0 = 0x12, 0x34, 0x56, 0x78 give 0x12345678.
			uint result =
				(((uint)GetConfigurationByte3()) << 24) +
				(((uint)GetConfigurationByte2()) << 16) +
				(((uint)GetConfigurationByte1()) <<  8) +
				(((uint)GetConfigurationByte0()) <<  0);
            return result;
		}

		/// <summary>
		/// Splits the word the opposite way from GetConfigurationWord: 0x12345678 writes 0x12 to
		/// byte 3 and 0x78 to byte 0.
		/// </summary>
		public void SetConfigurationWord(uint value)
		{
			// The highest byte is written first. Each write is separate, so an exception partway
			// leaves the earlier bytes already changed.
			SetConfigurationByte3((byte)((value >> 24) & 0xff));
			SetConfigurationByte2((byte)((value >> 16) & 0xff));
			SetConfigurationByte1((byte)((value >>  8) & 0xff));
			// The zero shift and mask keep byte 0 in the same form as the other three lines.
			SetConfigurationByte0((byte)((value >>  0) & 0xff));
		}
									 
		/// <summary>
		/// The configuration setters write only to head EEPROM fields, narrowed to float. They do
		/// not change the live Ldd or temperature setpoints.
		/// </summary>
		public void SetConfigurationCurrentLimit(double currentLimit)
		{
            Set(LaserSystem.HeadEeprom.ConfigCurrentLim.Write, (float)currentLimit);
		}

		public void SetConfigurationMainTempSetpoint(double tempSetpoint)
		{
            Set(LaserSystem.HeadEeprom.ConfigMainTempCmd.Write, (float)tempSetpoint);
		}

		public void SetConfigurationPowerSetpoint(double power)
		{
            Set(LaserSystem.HeadEeprom.ConfigPowerCmd.Write, (float)power);
		}

		public void SetConfigurationPowerLimit(double powerLimit)
		{
            Set(LaserSystem.HeadEeprom.ConfigPowerLim.Write, (float)powerLimit);
        }
        #endregion

        #region IFault Implementation

        /// <summary>
        /// The numeric fault code comes from LaserSystem.GetFaultCode. The controller and head
        /// fault registers below all throw NotSupportedException.
        /// </summary>
        public ushort GetLegacyFault()
		{
			return LaserSystem.GetFaultCode();
		}
 
        public uint GetControllerFault()
        {
			throw new NotSupportedException("I2cFacade.GetControllerFault not supported."); 
        }

        public uint GetControllerFaultLatch()
        {
			throw new NotSupportedException("I2cFacade.GetControllerFaultLatch not supported."); 
        }

        public void SetControllerFaultLatch(uint value)
        {
			throw new NotSupportedException("I2cFacade.SetControllerFaultLatch not supported."); 
        }

        public uint GetControllerFaultMask()
        {
			throw new NotSupportedException("I2cFacade.GetControllerFaultMask not supported."); 
        }

        public void SetControllerFaultMask(uint value)
        {
			throw new NotSupportedException("I2cFacade.SetControllerFaultMask not supported."); 
        }

        public uint GetHeadFault()
        {
			throw new NotSupportedException("I2cFacade.GetHeadFault not supported."); 
        }

        public uint GetHeadFaultLatch()
        {
			throw new NotSupportedException("I2cFacade.GetHeadFaultLatch not supported."); 
        }

        public void SetHeadFaultLatch(uint value)
        {
			throw new NotSupportedException("I2cFacade.SetHeadFaultLatch not supported."); 
        }

        public uint GetHeadFaultMask()
        {
			throw new NotSupportedException("I2cFacade.GetHeadFaultMask not supported."); 
        }

        public void SetHeadFaultMask(uint value)
        {
			throw new NotSupportedException("I2cFacade.SetHeadFaultMask not supported."); 
        }

        #endregion

        /// <summary>
        /// Returns the Shg subsystem, not a separate Lbo channel. Every ITempLbo method therefore
        /// reads and writes the same object as the matching ITempShg method.
        /// </summary>
        private Subsystem.AbstractTemp Lbo
        {
            get { return LaserSystem.OpticsTemps.Shg; }
        }

        /// <summary>
        /// Casts the Shg subsystem, so the Lbo calibration methods change the same R values and DT
        /// as the Shg calibration methods, with the same InvalidCastException when it is not an
        /// AbstractTinaPt100.
        /// </summary>
        private Subsystem.TinaPt100.AbstractTinaPt100 Pt100Lbo
        {
            get { return (Subsystem.TinaPt100.AbstractTinaPt100)LaserSystem.OpticsTemps.Shg; }
        }

        #region ITempLbo Implementation

        /// <summary>
        /// Reads the shared Shg pot setpoint and truncates it toward zero to an int.
        /// </summary>
        public int GetLboTempSetpointPot()
        {
            return (int)Get(Lbo.CmdPot.ReadOutput);
        }

        public void SetLboTempSetpointPot(int pot)
        {
            Set(Lbo.CmdPot.WriteOutput, (double)pot);
        }

        public int GetLboTempSetpointPotMemory()
        {
            return (int)Get(Lbo.CmdPot.ReadMemory);
        }

        public void SetLboTempSetpointPotMemory(int pot)
        {
            Set(Lbo.CmdPot.WriteMemory, (double)pot);
        }

        public double GetLboTempSetpointDegC()
        {
            return Get(Lbo.CmdDegC.ReadOutput);
        }

        public void SetLboTempSetpointDegC(double degC)
        {
            Set(Lbo.CmdDegC.WriteOutput, degC);
        }

        public double GetLboTempSetpointDegCMemory()
        {
            return Get(Lbo.CmdDegC.ReadMemory);
        }

        public void SetLboTempSetpointDegCMemory(double degC)
        {
            Set(Lbo.CmdDegC.WriteMemory, degC);
        }

        public double GetLboTempSetpointOhm()
        {
            return Get(Lbo.CmdOhm.ReadOutput);
        }

        public void SetLboTempSetpointOhm(double ohm)
        {
            Set(Lbo.CmdOhm.WriteOutput, ohm);
        }

        public double GetLboTempSetpointOhmMemory()
        {
            return Get(Lbo.CmdOhm.ReadMemory);
        }

        public void SetLboTempSetpointOhmMemory(double ohm)
        {
            Set(Lbo.CmdOhm.WriteMemory, ohm);
        }

        /// <summary>
        /// 10000 ohms per volt, applied to the shared Shg ohm setpoint: 10500 ohm is returned as
        /// 1.05 V.
        /// </summary>
        public double GetLboTempSetpointVolt()
        {
            return (GetLboTempSetpointOhm() / 10000.0);
        }

        public void SetLboTempSetpointVolt(double volt)
        {
            SetLboTempSetpointOhm(10000.0 * volt);
        }

        public double GetLboTempSetpointVoltMemory()
        {
            return (GetLboTempSetpointOhmMemory() / 10000.0);
        }

        public void SetLboTempSetpointVoltMemory(double volt)
        {
            SetLboTempSetpointOhmMemory(10000.0 * volt);
        }

        public double GetLboTempSenseDegC()
        {
            return Get(Lbo.ActDegC.Read);
        }

        public double GetLboTempSenseOhm()
        {
            return Get(Lbo.ActOhm.Read);
        }

        public double GetLboTempSenseVolt()
        {
            return (GetLboTempSenseOhm() / 10000.0);
        }

        public int GetLboTempSenseAdc()
        {
            return 0;
        }

        public double GetLboTempServoProcessVariableDegC()
        {
            throw new System.NotSupportedException("I2cFacade.GetLboTempServoProcessVariableDegC supported.");
        }

        public double GetLboTempServoProportionalTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetLboTempServoProportionalTerm not supported.");
        }

        public double GetLboTempServoIntegralTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetLboTempServoIntegralTerm  not supported.");
        }

        public double GetLboTempServoDerivativeTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetLboTempServoDerivativeTerm not supported.");
        }

        public double GetLboTempServoOutput()
        {
            throw new System.NotSupportedException("I2cFacade.GetLboTempServoOutput not supported.");
        }

        public double GetLboTempDriveVolt()
        {
            return Get(Lbo.DriveVolt.Read);
        }

        public double GetLboTempDriveSetpointVolt()
        {
            return 0;
        }

        public void SetLboTempDriveSetpointVolt(double volt)
        {
        }
 
        public bool GetLboTempDriverEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetLboTempDriverEnable not implemented.");
        }

        public void SetLboTempDriverEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetLboTempDriverEnable not implemented.");
        }

        public bool GetLboTempServoEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetLboTempServoEnable not implemented.");
        }

        public void SetLboTempServoEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetLboTempServoEnable not implemented.");
        }

        /// <summary>
        /// The same optional-flag OR as GetShgTempFault, on the same object, so both methods return
        /// the same result.
        /// </summary>
        public bool GetLboTempFault()
        {
            return (Lbo.OverTemp != null && Get(Lbo.OverTemp.Read)) ||
                   (Lbo.UnderTemp != null && Get(Lbo.UnderTemp.Read)) ||
                   (Lbo.Fault != null && Get(Lbo.Fault.Read));
        }

        public bool GetLboTempBreakInterlock()
        {
            return Get(Lbo.BreakInterlockOnFault.Read);
        }

        /// <summary>
        /// Changes the shared Shg flag, and SetShgTempBreakInterlock writes this same flag.
        /// </summary>
        public void SetLboTempBreakInterlock(bool state)
        {
            Set(Lbo.BreakInterlockOnFault.Write, state);
        }

        public uint GetLboTempControlRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetLboTempControlRegister not implemented.");
        }

        public void SetLboTempControlRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetLboTempControlRegister not implemented.");
        }

        public uint GetLboTempControlRegisterMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetLboTempControlRegisterMemory not implemented.");
        }

        public void SetLboTempControlRegisterMemory(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetLboTempControlRegisterMemory not implemented.");
        }

        public uint GetLboTempStatusRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetLboTempStatusRegister not implemented.");
        }

        public void SetLboTempStatusRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetLboTempStatusRegister not implemented.");
        }

        public double GetLboTempAlarmThreshold()
        {
            throw new System.NotImplementedException("I2cFacade.GetLboTempAlarmThreshold not implemented.");
        }

        public void SetLboTempAlarmThreshold(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetLboTempAlarmThreshold not implemented.");
        }

        public double GetLboTempAlarmThresholdMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetLboTempAlarmThresholdMemory not implemented.");
        }

        public void SetLboTempAlarmThresholdMemory(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetLboTempAlarmThresholdMemory not implemented.");
        }

        #endregion

        #region Lbo Calibration

        /// <summary>
        /// Clears the calibration of the shared Shg object, so the Shg calibration values are reset
        /// as well.
        /// </summary>
        public void ClearLboTempCalibration()
        {
            Pt100Lbo.ClearRValues();
        }

        public void SetLboTempCalibrationToDefault()
        {
            Pt100Lbo.SetDefaultRValues();
        }

        public double GetLboTempCalibrationDT()
        {
            return Get(Pt100Lbo.DT.Read);
        }

        /// <summary>
        /// Narrowed to float and written to the DT that GetShgTempCalibrationDT also reads.
        /// </summary>
        public void SetLboTempCalibrationDT(double degC)
        {
            Set(Pt100Lbo.DT.Write, (float)degC);
        }

        public double GetLboTempCalibrationR1()
        {
            return Get(Pt100Lbo.R1.Read);
        }

        public void SetLboTempCalibrationR1(double ohm)
        {
            Set(Pt100Lbo.R1.Write, (float)ohm);
        }

        public double GetLboTempCalibrationR2()
        {
            return Get(Pt100Lbo.R2.Read);
        }

        public void SetLboTempCalibrationR2(double ohm)
        {
            Set(Pt100Lbo.R2.Write, (float)ohm);
        }

        public double GetLboTempCalibrationR3()
        {
            return Get(Pt100Lbo.R3.Read);
        }

        public void SetLboTempCalibrationR3(double ohm)
        {
            Set(Pt100Lbo.R3.Write, (float)ohm);
        }

        public double GetLboTempCalibrationR4()
        {
            return Get(Pt100Lbo.R4.Read);
        }

        public void SetLboTempCalibrationR4(double ohm)
        {
            Set(Pt100Lbo.R4.Write, (float)ohm);
        }

        #endregion

        /// <summary>
        /// Brf has its own subsystem in OpticsTemps, re-read on every access.
        /// </summary>
        private Subsystem.AbstractTemp Brf
        {
            get { return LaserSystem.OpticsTemps.Brf; }
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when Brf is not an AbstractTinaPt100. Only
        /// the Brf calibration methods use this property.
        /// </summary>
        private Subsystem.TinaPt100.AbstractTinaPt100 Pt100Brf
        {
            get { return (Subsystem.TinaPt100.AbstractTinaPt100)LaserSystem.OpticsTemps.Brf; }
        }

        #region ITempBrf Implementation

        /// <summary>
        /// The double pot read is truncated toward zero by the int cast.
        /// </summary>
        public int GetBrfTempSetpointPot()
        {
            return (int)Get(Brf.CmdPot.ReadOutput);
        }

        public void SetBrfTempSetpointPot(int pot)
        {
            Set(Brf.CmdPot.WriteOutput, (double)pot);
        }

        public int GetBrfTempSetpointPotMemory()
        {
            return (int)Get(Brf.CmdPot.ReadMemory);
        }

        public void SetBrfTempSetpointPotMemory(int pot)
        {
            Set(Brf.CmdPot.WriteMemory, (double)pot);
        }

        public double GetBrfTempSetpointDegC()
        {
            return Get(Brf.CmdDegC.ReadOutput);
        }

        public void SetBrfTempSetpointDegC(double degC)
        {
            Set(Brf.CmdDegC.WriteOutput, degC);
        }

        public double GetBrfTempSetpointDegCMemory()
        {
            return Get(Brf.CmdDegC.ReadMemory);
        }

        public void SetBrfTempSetpointDegCMemory(double degC)
        {
            Set(Brf.CmdDegC.WriteMemory, degC);
        }

        public double GetBrfTempSetpointOhm()
        {
            return Get(Brf.CmdOhm.ReadOutput);
        }

        public void SetBrfTempSetpointOhm(double ohm)
        {
            Set(Brf.CmdOhm.WriteOutput, ohm);
        }

        public double GetBrfTempSetpointOhmMemory()
        {
            return Get(Brf.CmdOhm.ReadMemory);
        }

        public void SetBrfTempSetpointOhmMemory(double ohm)
        {
            Set(Brf.CmdOhm.WriteMemory, ohm);
        }

        /// <summary>
        /// Volts are derived at 10000 ohms per volt: 9000 ohm is returned as 0.9 V.
        /// </summary>
        public double GetBrfTempSetpointVolt()
        {
            return (GetBrfTempSetpointOhm() / 10000.0);
        }

        public void SetBrfTempSetpointVolt(double volt)
        {
            SetBrfTempSetpointOhm(10000.0 * volt);
        }

        public double GetBrfTempSetpointVoltMemory()
        {
            return (GetBrfTempSetpointOhmMemory() / 10000.0);
        }

        public void SetBrfTempSetpointVoltMemory(double volt)
        {
            SetBrfTempSetpointOhmMemory(10000.0 * volt);
        }

        public double GetBrfTempSenseDegC()
        {
            return Get(Brf.ActDegC.Read);
        }

        public double GetBrfTempSenseOhm()
        {
            return Get(Brf.ActOhm.Read);
        }

        public double GetBrfTempSenseVolt()
        {
            return (GetBrfTempSenseOhm() / 10000.0);
        }

        /// <summary>
        /// Returns a constant 0 without reading the device.
        /// </summary>
        public int GetBrfTempSenseAdc()
        {
            return 0;
        }

        public double GetBrfTempServoProcessVariableDegC()
        {
            throw new System.NotSupportedException("I2cFacade.GetBrfTempServoProcessVariableDegC supported.");
        }

        public double GetBrfTempServoProportionalTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetBrfTempServoProportionalTerm not supported.");
        }

        public double GetBrfTempServoIntegralTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetBrfTempServoIntegralTerm  not supported.");
        }

        public double GetBrfTempServoDerivativeTerm()
        {
            throw new System.NotSupportedException("I2cFacade.GetBrfTempServoDerivativeTerm not supported.");
        }

        public double GetBrfTempServoOutput()
        {
            throw new System.NotSupportedException("I2cFacade.GetBrfTempServoOutput not supported.");
        }

        public double GetBrfTempDriveVolt()
        {
            return Get(Brf.DriveVolt.Read);
        }

        public double GetBrfTempDriveSetpointVolt()
        {
            return 0;
        }

        public void SetBrfTempDriveSetpointVolt(double volt)
        {
        }
 
        public bool GetBrfTempDriverEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetBrfTempDriverEnable not implemented.");
        }

        public void SetBrfTempDriverEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetBrfTempDriverEnable not implemented.");
        }

        public bool GetBrfTempServoEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetBrfTempServoEnable not implemented.");
        }

        public void SetBrfTempServoEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetBrfTempServoEnable not implemented.");
        }

        /// <summary>
        /// True if any present flag among OverTemp, UnderTemp and Fault reads true. Null flags
        /// count as false, and reading stops at the first flag that is true.
        /// </summary>
        public bool GetBrfTempFault()
        {
            return (Brf.OverTemp != null && Get(Brf.OverTemp.Read)) ||
                   (Brf.UnderTemp != null && Get(Brf.UnderTemp.Read)) ||
                   (Brf.Fault != null && Get(Brf.Fault.Read));
        }

        public bool GetBrfTempBreakInterlock()
        {
            return Get(Brf.BreakInterlockOnFault.Read);
        }

        /// <summary>
        /// Writes the Brf flag only. SetBreakInterlockOnTemperatureFault sets it together with Shg,
        /// Eta and Thg.
        /// </summary>
        public void SetBrfTempBreakInterlock(bool state)
        {
            Set(Brf.BreakInterlockOnFault.Write, state);
        }

        public uint GetBrfTempControlRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetBrfTempControlRegister not implemented.");
        }

        public void SetBrfTempControlRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetBrfTempControlRegister not implemented.");
        }

        public uint GetBrfTempControlRegisterMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetBrfTempControlRegisterMemory not implemented.");
        }

        public void SetBrfTempControlRegisterMemory(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetBrfTempControlRegisterMemory not implemented.");
        }

        public uint GetBrfTempStatusRegister()
        {
            throw new System.NotImplementedException("I2cFacade.GetBrfTempStatusRegister not implemented.");
        }

        public void SetBrfTempStatusRegister(uint value)
        {
            throw new System.NotImplementedException("I2cFacade.SetBrfTempStatusRegister not implemented.");
        }

        public double GetBrfTempAlarmThreshold()
        {
            throw new System.NotImplementedException("I2cFacade.GetBrfTempAlarmThreshold not implemented.");
        }

        public void SetBrfTempAlarmThreshold(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetBrfTempAlarmThreshold not implemented.");
        }

        public double GetBrfTempAlarmThresholdMemory()
        {
            throw new System.NotImplementedException("I2cFacade.GetBrfTempAlarmThresholdMemory not implemented.");
        }

        public void SetBrfTempAlarmThresholdMemory(double value)
        {
            throw new System.NotImplementedException("I2cFacade.SetBrfTempAlarmThresholdMemory not implemented.");
        }

        #endregion

        #region Brf Calibration

        /// <summary>
        /// Throws InvalidCastException through Pt100Brf when Brf is not an AbstractTinaPt100.
        /// </summary>
        public void ClearBrfTempCalibration()
        {
            Pt100Brf.ClearRValues();
        }

        public void SetBrfTempCalibrationToDefault()
        {
            Pt100Brf.SetDefaultRValues();
        }

        public double GetBrfTempCalibrationDT()
        {
            return Get(Pt100Brf.DT.Read);
        }

        public void SetBrfTempCalibrationDT(double degC)
        {
            Set(Pt100Brf.DT.Write, (float)degC);
        }

        public double GetBrfTempCalibrationR1()
        {
            return Get(Pt100Brf.R1.Read);
        }

        public void SetBrfTempCalibrationR1(double ohm)
        {
            // Each R value is narrowed to float before the write, so the value read back can
            // differ from the double passed in beyond about seven significant digits.
            Set(Pt100Brf.R1.Write, (float)ohm);
        }

        public double GetBrfTempCalibrationR2()
        {
            return Get(Pt100Brf.R2.Read);
        }

        public void SetBrfTempCalibrationR2(double ohm)
        {
            Set(Pt100Brf.R2.Write, (float)ohm);
        }

        public double GetBrfTempCalibrationR3()
        {
            return Get(Pt100Brf.R3.Read);
        }

        public void SetBrfTempCalibrationR3(double ohm)
        {
            Set(Pt100Brf.R3.Write, (float)ohm);
        }

        public double GetBrfTempCalibrationR4()
        {
            return Get(Pt100Brf.R4.Read);
        }

        public void SetBrfTempCalibrationR4(double ohm)
        {
            Set(Pt100Brf.R4.Write, (float)ohm);
        }

        #endregion

		#region IIeee Implementation

		/// <summary>
		/// All IIeee members throw NotSupportedException.
		/// </summary>
		public string GetControllerIdn()
		{
			throw new System.NotSupportedException("I2cFacade.GetControllerIdn not supported.");
		}

		public string GetHeadIdn()
		{
			throw new System.NotSupportedException("I2cFacade.GetHeadIdn not supported.");
		}

		public void ResetController()
		{
			throw new System.NotSupportedException("I2cFacade.ResetController not supported.");
		}

		public void ResetHead()
		{
			throw new System.NotSupportedException("I2cFacade.ResetHead not supported.");
		}

		#endregion

		#region ITempRes Implementation

		/// <summary>
		/// All resonator temperature members throw, with either NotSupportedException or
		/// NotImplementedException.
		/// </summary>
		public double GetResTempSetpointDegC()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempSetpointDegC(double degC)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempSetpointDegCMemory()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempSetpointDegCMemory(double degC)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempSenseDegC()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempServoProcessVariableDegC()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempServoProportionalTerm()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempServoIntegralTerm()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempServoDerivativeTerm()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempServoOutput()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempDriveVolt()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public double GetResTempDriveSetpointVolt()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempDriveSetpointVolt(double volt)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}
 
		public bool GetResTempDriverEnable()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempDriverEnable(bool state)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public bool GetResTempServoEnable()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempServoEnable(bool state)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public bool GetResTempFault()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public bool GetResTempBreakInterlock()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempBreakInterlock(bool state)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public uint GetResTempControlRegister()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempControlRegister(uint value)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public uint GetResTempControlRegisterMemory()
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public void SetResTempControlRegisterMemory(uint value)
		{
			throw new NotSupportedException("I2cFacade: resonator not supported.");
		}

		public uint GetResTempStatusRegister()
		{
			throw new System.NotImplementedException("I2cFacade.GetResTempStatusRegister not implemented.");
		}

		public void SetResTempStatusRegister(uint value)
		{
			throw new System.NotImplementedException("I2cFacade.SetResTempStatusRegister not implemented.");
		}

		public double GetResTempAlarmThreshold()
		{
			throw new System.NotImplementedException("I2cFacade.GetResTempAlarmThreshold not implemented.");
		}

		public void SetResTempAlarmThreshold(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetResTempAlarmThreshold not implemented.");
		}

		public double GetResTempAlarmThresholdMemory()
		{
			throw new System.NotImplementedException("I2cFacade.GetResTempAlarmThresholdMemory not implemented.");
		}

		public void SetResTempAlarmThresholdMemory(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetResTempAlarmThresholdMemory not implemented.");
		}

		#endregion

		#region ITempFap Implementation

		/// <summary>
		/// All FAP temperature members throw, with either NotSupportedException or
		/// NotImplementedException.
		/// </summary>
		public double GetFapTempSetpointDegC()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempSetpointDegC(double degC)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public double GetFapTempSetpointDegCMemory()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempSetpointDegCMemory(double degC)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		/// <summary>
		/// Both FAP sensor getters throw NotSupportedException.
		/// </summary>
		public double GetFap1TempSenseDegC()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public double GetFap2TempSenseDegC()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public double GetFapTempServoProcessVariableDegC()
		{
			throw new System.NotSupportedException("I2cFacade.GetFapTempServoProcessVariableDegC supported.");
		}

		public double GetFapTempServoProportionalTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetFapTempServoProportionalTerm not supported.");
		}

		public double GetFapTempServoIntegralTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetFapTempServoIntegralTerm  not supported.");
		}

		public double GetFapTempServoDerivativeTerm()
		{
			throw new System.NotSupportedException("I2cFacade.GetFapTempServoDerivativeTerm not supported.");
		}

		public double GetFapTempServoOutput()
		{
			throw new System.NotSupportedException("I2cFacade.GetFapTempServoOutput not supported.");
		}

		public double GetFapTempDriveVolt()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public double GetFapTempDriveSetpointVolt()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempDriveSetpointVolt(double volt)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}
 
		public bool GetFapTempDriverEnable()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempDriverEnable(bool state)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public bool GetFapTempServoEnable()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempServoEnable(bool state)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public bool GetFapTempFault()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public bool GetFapTempBreakInterlock()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempBreakInterlock(bool state)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public double GetFap1TempAlarmThreshold()
		{
			throw new System.NotImplementedException("I2cFacade.GetFap1TempAlarmThreshold not implemented.");
		}

		public void SetFap1TempAlarmThreshold(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetFap1TempAlarmThreshold not implemented.");
		}

		public double GetFap1TempAlarmThresholdMemory()
		{
			throw new System.NotImplementedException("I2cFacade.GetFap1TempAlarmThresholdMemory not implemented.");
		}

		public void SetFap1TempAlarmThresholdMemory(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetFap1TempAlarmThresholdMemory not implemented.");
		}

		public double GetFap2TempAlarmThreshold()
		{
			throw new System.NotImplementedException("I2cFacade.GetFap2TempAlarmThreshold not implemented.");
		}

		public void SetFap2TempAlarmThreshold(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetFap2TempAlarmThreshold not implemented.");
		}

		public double GetFap2TempAlarmThresholdMemory()
		{
			throw new System.NotImplementedException("I2cFacade.GetFap2TempAlarmThresholdMemory not implemented.");
		}

		public void SetFap2TempAlarmThresholdMemory(double value)
		{
			throw new System.NotImplementedException("I2cFacade.SetFap2TempAlarmThresholdMemory not implemented.");
		}

		public uint GetFapTempControlRegister()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempControlRegister(uint value)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public uint GetFapTempControlRegisterMemory()
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public void SetFapTempControlRegisterMemory(uint value)
		{
			throw new NotSupportedException("I2cFacade: FAP not supported.");
		}

		public uint GetFapTempStatusRegister()
		{
			throw new System.NotImplementedException("I2cFacade.GetFapTempStatusRegister not implemented.");
		}

		public void SetFapTempStatusRegister(uint value)
		{
			throw new System.NotImplementedException("I2cFacade.SetFapTempStatusRegister not implemented.");
		}

	    #endregion

        // Signature

        #region Signature Implementation

        public I2cFacade() 
        {
        }
        
        /// <summary>
        /// The handle is taken from LaserSystem on every read.
        /// </summary>
        public uint Handle
        {
            get { return LaserSystem.Handle; }
            // Assignments are ignored; the getter keeps returning LaserSystem.Handle.
            set { }
        }
											
        /// <summary>
        /// The single object that nearly every member of this class works through. It stays null
        /// until a derived class assigns it.
        /// </summary>
        public BaseLaserSystem LaserSystem
        {
            get;
            // Only derived classes can assign it. Public callers can read it but cannot replace
            // it.
            protected set; 
        }

        /// <summary>
        /// Maps the concrete LaserSystem class to an enum value by exact type comparison.
        /// </summary>
        public LaserSystemType LaserSystemType
        {
            get
            {
                // GetType gives the runtime class, so a class derived from one of the listed
                // systems does not match any branch.
                Type type = LaserSystem.GetType();                                        

                // The branches are tried in order, but because each is an exact equality test, at
                // most one can match and the order does not affect the result.
                if (type == typeof(Ralvinix.Hops.I2c.System.DummySystem))
				{
					return LaserSystemType.Dummy;
				}
                else if (type == typeof(Ralvinix.Hops.I2c.System.G10AxSystem))
				{
					return LaserSystemType.G10Ax;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.LocoSystem))
				{
					return LaserSystemType.Loco;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.LocoFapMuxSystem))
				{
					return LaserSystemType.LocoFapMux;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.Mini00System))
				{
					return LaserSystemType.Mini00;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.MiniX640System))
				{
					return LaserSystemType.MiniX640;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.MiniXAxSystem))
				{
					return LaserSystemType.MiniXAx;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.PoquitoMainSystem))
				{
					return LaserSystemType.PoquitoMain;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.PoquitoMezzanineSystem))
				{
					return LaserSystemType.PoquitoMezzanine;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.TinaAxSystem))
				{
					return LaserSystemType.TinaAx;
                }
                else if (type == typeof(Ralvinix.Hops.I2c.System.TinaBxSystem))
                {
                    return LaserSystemType.TinaBx;
                }
                else if (type == typeof(Ralvinix.Hops.I2c.System.TinaCxSystem))
                {
                    return LaserSystemType.TinaCx;
                }
                else if (type == typeof(Ralvinix.Hops.I2c.System.TinaDxSystem))
                {
                    return LaserSystemType.TinaDx;
                }
				else if (type == typeof(Ralvinix.Hops.I2c.System.TinyTinaLocoSystem))
				{
					return LaserSystemType.TinyTinaLoco;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.TinyTinaPoquitoSystem))
				{
					return LaserSystemType.TinyTinaPoquito;
				}
				else if (type == typeof(Ralvinix.Hops.I2c.System.VerdinoDxSystem))
				{
					return LaserSystemType.VerdinoDx;
				}
                else
				{
					// Any system class not listed above, including subclasses of listed ones, is
					// reported as None.
					return LaserSystemType.None;
				}
			}

        }

        /// <summary>
        /// Fixed flags: this facade always reports itself as I2C and never as ASCII.
        /// </summary>
        public bool IsAscii
        {
            get { return false; }
        }

        /// <summary>
        /// Always true for this class.
        /// </summary>
        public bool IsI2c
        {
            get { return true; }
        }

        /// <summary>
        /// The Is properties use the same exact-type test as LaserSystemType, so subclasses of
        /// these system types report false.
        /// </summary>
        public bool IsDummy
        {
			get { return LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.DummySystem); }
        }

        public bool IsTinaAx
        {
			get { return LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinaAxSystem); }
        }

        public bool IsTinaBx
        {
			get { return LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinaBxSystem); }
        }

		public bool IsTinaCx
		{
			get { return LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinaCxSystem); }
		}

		public bool IsTinaDx
		{
			get { return LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinaDxSystem); }
		}

		public bool IsVerdinoDx
		{
			get { return LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.VerdinoDxSystem); }
		}

		public bool IsG10
        {
			get { return LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.G10AxSystem); }
        }

		/// <summary>
		/// True for either of the two TinyTina system classes.
		/// </summary>
		public bool IsTinyTina
		{
			get { return (LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinyTinaLocoSystem) || LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinyTinaPoquitoSystem)); }
		}

		/// <summary>
		/// Combines TinyTina and the four Tina letter variants. Any one of them being true makes
		/// this true.
		/// </summary>
		public bool IsTina
        {
            get { return (IsTinyTina || IsTinaAx || IsTinaBx || IsTinaCx || IsTinaDx); }
        }

        public bool IsVerdino
        {
			get { return (IsVerdinoDx); }
        }

        /// <summary>
        /// Defined as exactly IsTina, so a system counts as UV if and only if it is one of the Tina
        /// classes.
        /// </summary>
        public bool IsUV
        {
            get { return (IsTina); }
        }

        /// <summary>
        /// True for VerdinoDx or G10Ax systems. No class is both UV and visible under these
        /// definitions.
        /// </summary>
        public bool IsVisible
        {
			get { return (IsVerdino || IsG10); }
        }

		/// <summary>
		/// The same two-class test as IsTinyTina, so IsStm32 and IsTinyTina always agree.
		/// </summary>
		public bool IsStm32
		{
			get { return (LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinyTinaLocoSystem) || LaserSystem.GetType() == typeof(Ralvinix.Hops.I2c.System.TinyTinaPoquitoSystem)); }
		}

        /// <summary>
        /// Does nothing. No connection is released and LaserSystem is left assigned.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Reset is implemented as a call to LaserSystem.Initialize. What that restores is decided
        /// by the system object.
        /// </summary>
        public void Reset()
        {
			LaserSystem.Initialize();
        }

        /// <summary>
        /// Forwards to LaserSystem.Unlock. Lock below is the matching call.
        /// </summary>
        public void Unlock()
        {
			LaserSystem.Unlock();
        }

        /// <summary>
        /// Forwards to LaserSystem.Lock.
        /// </summary>
        public void Lock()
        {
			LaserSystem.Lock();
        }

		/// <summary>
		/// Raw command strings are not accepted over this interface; the method throws
		/// NotSupportedException.
		/// </summary>
		public string SendCommand(string command)
		{
			throw new NotSupportedException("I2cFacade.SendCommand not supported.");
		}

		/// <summary>
		/// Takes effect only on the two TinyTina system types. For every other type the call
		/// returns silently and writes nothing.
		/// </summary>
		public void SetBreakInterlockOnTemperatureFault(bool state)
		{
			// LaserSystemType is a computed property, so this condition may run its type
			// comparison chain twice.
			if ((LaserSystemType == LaserSystemType.TinyTinaLoco) || (LaserSystemType == LaserSystemType.TinyTinaPoquito))
			{
                // Writes Brf, Shg, Eta and Thg in that order, calling Write directly. If one write
                // throws, the channels after it keep their old setting.
                LaserSystem.OpticsTemps.Brf.BreakInterlockOnFault.Write(state);
                LaserSystem.OpticsTemps.Shg .BreakInterlockOnFault.Write(state);
                LaserSystem.OpticsTemps.Eta .BreakInterlockOnFault.Write(state);
                LaserSystem.OpticsTemps.Thg .BreakInterlockOnFault.Write(state);
			}
		}

        /// <summary>
        /// The handshaking, prompt, autostart and CDRH delay enable members all throw
        /// NotSupportedException.
        /// </summary>
        public bool GetHandshakingEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetHandshakingEnable not applicable.");
        }

        public void SetHandshakingEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetHandshakingEnable not applicable.");
        }

        public bool GetPromptEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetPromptEnable not applicable.");
        }

        public void SetPromptEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetPromptEnable not applicable.");
        }

        public bool GetAutostartEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetAutostartEnable not applicable.");
        }

        public void SetAutostartEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SetAutoStartEnable not applicable.");
        }

        public bool GetCdrhDelayEnable()
        {
            throw new System.NotSupportedException("I2cFacade.GetCdrhDelayEnable not applicable.");
        }

        public void SetCdrhDelayEnable(bool state)
        {
            throw new System.NotSupportedException("I2cFacade.SeCdrhDelayEnable not applicable.");
        }
        #endregion

        // Shared

        #region Shared Implementation

        protected static void Set<T>(SetDelegate<T> set, T value)
        {
            set(value);
        }

        /// <summary>
        /// The Get helper invokes the delegate once and returns its value, just as the Set helper
        /// above passes the value to its delegate. Neither helper retries, caches or catches, so
        /// bus errors from the delegate reach the caller unchanged.
        /// </summary>
        protected static T Get<T>(GetDelegate<T> get)
        {
            return get();
        }

        #endregion

    }
}
