/*
 * Translates each ILaserFacade call into text commands on one serial port, each ended with a
 * carriage return and answered with one reply that is parsed as a string, double, integer or hex
 * value. Commands take two shapes: short codes (?name to read, name=value to write) and colon
 * paths (path? to read, path value to write). Memory variants address cal: paths, while live
 * values use sour: paths or short codes, and head-side methods send the controller command with a
 * leading backslash. Register bit fields, such as alarm thresholds and break-interlock flags, are
 * changed by reading the whole register, editing the bits and writing it back. The only state kept
 * is the port and a system type that Unlock detects and caches.
 */
using System;
using System.Threading;
using Ralvinix.Hops.Facade;  // ILaserFacade
using Ralvinix.Rs232;        // SerialPort

namespace Ralvinix.Hops.Ascii
{
  /// <summary>
  /// Every device access funnels through the five Query and Send helpers in the middle of the
  /// class, so a change to command framing there affects all members at once.
  /// </summary>
  public class G18 : ILaserFacade
  {
    /// <summary>
    /// Boundary between the two wavelength classes: a head reporting 355 counts as UV and 405 as
    /// visible, and exactly 400.0 counts as visible because IsVisible uses &gt;= while IsUV uses
    /// &lt;.
    /// </summary>
    private const double UVWavelengthThreshold = 400.0;  // nm

    /// <summary>
    /// The single port used by every query and command; it is created in the constructor and
    /// released by Close.
    /// </summary>
    private SerialPort serialPort;

    public G18(string portName)
    {
      // Fixed at 115200 baud; the port name is stored unchanged, and Handle later derives a number
      // from it.
      serialPort = new SerialPort(portName, 115200);
      // Read timeout of 500 is set before any exchange; how the Query helpers react when it runs
      // out is up to the SerialPort type.
      serialPort.ReadTimeout = 500;
      // Starts as None; only Unlock fills it in by asking for the head type, so no other member
      // reads it from the device.
      LaserSystemType = LaserSystemType.None;
    }

    /// <summary>
    /// Numeric form of the port name, recomputed on every read: "COM7" loses "COM" and parses to 7,
    /// while a name such as "ttyS0", or "COM" alone (which leaves an empty string), fails to parse
    /// and yields 0.
    /// </summary>
    public uint Handle
    {
      get
      {
        uint portNumber = 0;
        if (!uint.TryParse(serialPort.PortName.Replace("COM", string.Empty), out portNumber)) portNumber = 0;
        return portNumber;
      }
    }

    /// <summary>
    /// Cached system type, set only inside Unlock; it stays None until then, and also stays None
    /// when the head type string matches no known case.
    /// </summary>
    public LaserSystemType LaserSystemType { get; private set; }

    /// <summary>
    /// The identity flags are constants: the class always reports itself as the ASCII transport and
    /// never as I2C, dummy or any of the listed families, whatever device is attached.
    /// </summary>
    public bool IsAscii
    {
      get { return true; }
    }

    public bool IsI2c
    {
      get { return false; }
    }

    public bool IsDummy
    {
      get { return false; }
    }

    public bool IsTinaAx
    {
      get { return false; }
    }

    public bool IsTinaBx
    {
      get { return false; }
    }

    public bool IsTinaCx
    {
      get { return false; }
    }

    public bool IsTinaDx
    {
      get { return false; }
    }

    public bool IsVerdinoDx
    {
      get { return false; }
    }

    public bool IsG10
    {
      get { return false; }
    }

    public bool IsTinyTina
    {
      get { return false; }
    }

    public bool IsTina
    {
      get { return false; }
    }

    public bool IsVerdino
    {
      get { return false; }
    }

    public bool IsStm32
    {
      get { return false; }
    }

    /// <summary>
    /// Each read of IsVisible or IsUV sends its own wavelength query, so checking both costs two
    /// exchanges, and if the stored wavelength changes in between the two answers can disagree.
    /// </summary>
    public bool IsVisible
    {
      get { return GetHeadWavelength() >= UVWavelengthThreshold; }
    }

    public bool IsUV
    {
      get { return GetHeadWavelength() < UVWavelengthThreshold; }
    }

    /// <summary>
    /// Releases the port; nothing in the class reopens it, so members called afterwards depend on
    /// how SerialPort behaves once closed.
    /// </summary>
    public void Close()
    {
      if (serialPort != null) serialPort.Close();
    }

    /// <summary>
    /// Reset is a full reboot, head first and then controller, and blocks for at least one second
    /// because of the two 500 ms waits in the reboot methods.
    /// </summary>
    public void Reset()
    {
      RebootSystem();
    }

    /// <summary>
    /// Edits only the low 16 bits of the head fault mask and keeps the upper 16 as read. With a
    /// mask of 0x00030005, true writes 0x0003FFFF and false writes 0x00030000; the result goes out
    /// as hex through SetHeadFaultMask.
    /// </summary>
    public void SetBreakInterlockOnTemperatureFault(bool state)
    {
      var faultMask = GetHeadFaultMask();
      if (state)
      {
        faultMask |= 0xFFFFu;
        SetHeadFaultMask(faultMask);
      }
      else
      {
        faultMask &= 0xFFFF0000u;
        SetHeadFaultMask(faultMask);
      }
    }

    /// <summary>
    /// Boolean settings in this group are read by exact comparison with "ON"; any other reply,
    /// including "OFF", lowercase "on" or an empty string, gives false.
    /// </summary>
    public bool GetHandshakingEnable()
    {
      return QueryString("syst:comm:hand?") == "ON";
    }

    /// <summary>
    /// Writes "ON" or "OFF" after the path with a space separator, the same words the getter
    /// compares its reply against.
    /// </summary>
    public void SetHandshakingEnable(bool state)
    {
      SendCommand("syst:comm:hand " + (state ? "ON" : "OFF"));
    }

    public bool GetPromptEnable()
    {
      return QueryString("syst:comm:prompt?") == "ON";
    }

    public void SetPromptEnable(bool state)
    {
      SendCommand("syst:comm:prompt " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Autostart uses the same ON/OFF path form; the getter returns true only for the exact reply
    /// "ON".
    /// </summary>
    public bool GetAutostartEnable()
    {
      return QueryString("syst:autostart?") == "ON";
    }

    public void SetAutostartEnable(bool state)
    {
      SendCommand("syst:autostart " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// The syst:cdrh path holds the stored on/off setting, while GetCdrhState reads the separate
    /// short code ?cdrh as an integer.
    /// </summary>
    public bool GetCdrhDelayEnable()
    {
      return QueryString("syst:cdrh?") == "ON";
    }

    public void SetCdrhDelayEnable(bool state)
    {
      SendCommand("syst:cdrh " + (state ? "ON" : "OFF"));
    }

    public string GetFapSerialNumber()
    {
      return QueryString("syst:inf:fap:snum?");
    }

    /// <summary>
    /// The serial number text is appended unchanged and sent through QueryString, so one string
    /// reply is read and discarded.
    /// </summary>
    public void SetFapSerialNumber(string fapSerialNumber)
    {
      QueryString("syst:inf:fap:snum " + fapSerialNumber);
    }

    /// <summary>
    /// The integer reply is cast to uint, so a negative reply would wrap to a large value instead
    /// of raising an error.
    /// </summary>
    public uint GetFapInstallationDate()
    {
      return (uint)QueryInteger("syst:inf:fap:idat?");
    }

    /// <summary>
    /// The value is appended in decimal form, and the reply is read through QueryInteger and
    /// discarded.
    /// </summary>
    public void SetFapInstallationDate(uint date)
    {
      QueryInteger("syst:inf:fap:idat " + date);
    }

    /// <summary>
    /// The live setpoint uses the short code pair ?trescmd / trescmd=, while the Memory variant
    /// below uses the cal:temp:res:setp path, a different command.
    /// </summary>
    public double GetResTempSetpointDegC()
    {
      return QueryDouble("?trescmd");
    }

    /// <summary>
    /// Formatted with three decimals, so 25.12345 is sent as trescmd=25.123 and anything finer is
    /// rounded away before it reaches the device.
    /// </summary>
    public void SetResTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("trescmd={0:0.000}", degC));
    }

    public double GetResTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:res:setp?");
    }

    /// <summary>
    /// Memory setpoint written on the cal: path with the same three-decimal formatting as the live
    /// setpoint.
    /// </summary>
    public void SetResTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:res:setp {0:0.000}", degC));
    }

    /// <summary>
    /// Sensed temperature from ?tres, as opposed to the commanded value that GetResTempSetpointDegC
    /// reads.
    /// </summary>
    public double GetResTempSenseDegC()
    {
      return QueryDouble("?tres");
    }

    /// <summary>
    /// Each servo readout below is one read-only query under sour:temp:res:serv. Nothing is cached,
    /// so readings taken one after another come from different moments.
    /// </summary>
    public double GetResTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:res:serv:pvar?");
    }

    public double GetResTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:res:serv:pterm?");
    }

    public double GetResTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:res:serv:iterm?");
    }

    public double GetResTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:res:serv:dterm?");
    }

    public double GetResTempServoOutput()
    {
      return QueryDouble("sour:temp:res:serv:outp?");
    }

    /// <summary>
    /// ?resd reads the drive value by short code, while GetResTempDriveSetpointVolt reads the
    /// commanded output by path; the setter writes only the path form.
    /// </summary>
    public double GetResTempDriveVolt()
    {
      return QueryDouble("?resd");
    }

    public double GetResTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:res:driv:outp?");
    }

    /// <summary>
    /// Three decimals: 1.23456 goes out as sour:temp:res:driv:outp 1.235.
    /// </summary>
    public void SetResTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:res:driv:outp {0:0.000}", volt));
    }

    public bool GetResTempFault()
    {
      throw new NotImplementedException("G18.GetResTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 (mask 0x4) of the live res control register is the break-interlock flag: a register of
    /// 0x00000F04 reads as true and 0x00000F00 as false.
    /// </summary>
    public bool GetResTempBreakInterlock()
    {
      return (GetResTempControlRegister() & 0x00000004) != 0;
    }

    /// <summary>
    /// Servo enable and driver enable are separate switches with separate paths; their setters use
    /// QueryString and discard the reply.
    /// </summary>
    public bool GetResTempServoEnable()
    {
      return QueryString("sour:temp:res:serv:enab?") == "ON";
    }

    public void SetResTempServoEnable(bool state)
    {
      QueryString("sour:temp:res:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetResTempDriverEnable()
    {
      return QueryString("sour:temp:res:driv:enab?") == "ON";
    }

    public void SetResTempDriverEnable(bool state)
    {
      QueryString("sour:temp:res:driv:enab " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Read-modify-write of bit 2 only: OR with 0x4 sets it and AND with 0xFFFFFFFB clears it, so
    /// the alarm-threshold nibble and all other bits go back as read. It costs two exchanges, a hex
    /// query and a write.
    /// </summary>
    public void SetResTempBreakInterlock(bool state)
    {
      var controlRegister = GetResTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetResTempControlRegister(controlRegister);
    }

    /// <summary>
    /// Registers are read through QueryHex and written with {0:X}, which is uppercase hex with no
    /// leading zeros, so 0x00000F04 goes out as "F04".
    /// </summary>
    public uint GetResTempControlRegister()
    {
      return QueryHex("sour:temp:res:creg?");
    }

    public void SetResTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:res:creg {0:X}", value));
    }

    /// <summary>
    /// Memory copy of the register under cal:temp:res:creg; the Memory alarm-threshold methods edit
    /// this one and leave the live register alone.
    /// </summary>
    public uint GetResTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:res:creg?");
    }

    public void SetResTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:res:creg {0:X}", value));
    }

    /// <summary>
    /// Status register; the setter writes a whole value in the same hex form as the control
    /// register, with no bit masking.
    /// </summary>
    public uint GetResTempStatusRegister()
    {
      return QueryHex("sour:temp:res:sreg?");
    }

    public void SetResTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:res:sreg {0:X}", value));
    }

    /// <summary>
    /// The alarm threshold is the 4-bit field in bits 8-11 scaled by 0.5, so the range is 0 to 7.5.
    /// A register of 0x00000A04 gives 10 * 0.5 = 5.0.
    /// </summary>
    public double GetResTempAlarmThreshold()
    {
      return (int)((GetResTempControlRegister() & 0x00000F00) >> 8) * 0.5;
    }

    /// <summary>
    /// Rounds value/0.5 to the nearest step with Math.Round's default ties-to-even rule, so 0.25
    /// maps to 0 and 0.75 to 2, then places the step in bits 8-11. Example: 2.3 gives 4.6, which
    /// rounds to 5 and is written as 0x500, and a later read gives 2.5.
    /// </summary>
    public void SetResTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      // The only range check: a step outside 0-15, such as 8.0 giving 16 or -1.0 giving -2,
      // returns with no exception and no device exchange.
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetResTempControlRegister();
      // Clears just bits 8-11 before OR-ing in the new step, so the break-interlock bit and every
      // other bit survive the write.
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetResTempControlRegister(controlRegister);
    }

    /// <summary>
    /// Same decoding as the live threshold, but taken from the Memory register.
    /// </summary>
    public double GetResTempAlarmThresholdMemory()
    {
      return (int)((GetResTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.5;
    }

    /// <summary>
    /// Same rounding and silent range rule as SetResTempAlarmThreshold, applied to the Memory
    /// register through its own read and write.
    /// </summary>
    public void SetResTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetResTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetResTempControlRegisterMemory(controlRegister);
    }

    /// <summary>
    /// Maps the head type reply to the enum by exact string match: "G18", "UX" and "TT" each have a
    /// case, and anything else, including a different letter case or added padding, yields None.
    /// The result is returned but not stored.
    /// </summary>
    public LaserSystemType GetLaserSystemType()
    {
      string head = GetHeadType();
      switch (head)
      {
        case "G18": return LaserSystemType.G18;
        case "UX": return LaserSystemType.MicroX;
        case "TT": return LaserSystemType.TinyTinaAscii;
      }
      return LaserSystemType.None;
    }

    /// <summary>
    /// Detects the system type on first use and caches it, then sends the service code for that
    /// type. If the head type is unrecognized, the cache stays None, nothing is sent, and the next
    /// call queries the head type again.
    /// </summary>
    public void Unlock()
    {
      if (LaserSystemType == LaserSystemType.None) LaserSystemType = GetLaserSystemType();
      switch (LaserSystemType)
      {
        case LaserSystemType.G18:
          SendCommand("svc=5691");
          break;
        case LaserSystemType.MicroX:
          SendCommand("svc=5784");
          break;
        case LaserSystemType.TinyTinaAscii:
          SendCommand("svc=5743");
          break;
      }
    }

    /// <summary>
    /// Sends svc=0 for every system type, so no detection is needed and the cached type is not
    /// consulted.
    /// </summary>
    public void Lock()
    {
      SendCommand("svc=0");
    }

    /// <summary>
    /// The head reboot is issued before the controller reboot, and each waits 500 ms after its
    /// command, so the whole call blocks the caller for at least one second.
    /// </summary>
    public void RebootSystem()
    {
      RebootHeadFirmware();
      RebootControllerFirmware();
    }

    /// <summary>
    /// Controller firmware text; the two LDD voltage methods test it against a version prefix on
    /// every call.
    /// </summary>
    public string GetControllerFirmwareVersion()
    {
      return QueryString("v?");
    }

    /// <summary>
    /// The reply to z! is read and discarded before the fixed wait below, so the wait starts only
    /// after that exchange returns.
    /// </summary>
    public void RebootControllerFirmware()
    {
      SendCommand("z!");
      System.Threading.Thread.Sleep(500); // Give the controller time to boot
    }

    public string GetControllerSerialNumber()
    {
      return QueryString("syst:inf:cont:snum?");
    }

    /// <summary>
    /// Controller identity fields are all written in path value form through QueryString, and the
    /// reply is discarded; the date setters append the number in decimal.
    /// </summary>
    public void SetControllerSerialNumber(string controllerSerialNumber)
    {
      QueryString("syst:inf:cont:snum " + controllerSerialNumber);
    }

    public string GetControllerPartNumber()
    {
      return QueryString("syst:inf:cont:pnum?");
    }

    public void SetControllerPartNumber(string controllerPartNumber)
    {
      QueryString("syst:inf:cont:pnum " + controllerPartNumber);
    }

    /// <summary>
    /// The reply is cast from int to uint, the same as for the FAP date, so a negative reply would
    /// wrap.
    /// </summary>
    public uint GetControllerManufactureDate()
    {
      return (uint)QueryInteger("syst:inf:cont:mdat?");
    }

    public void SetControllerManufactureDate(uint date)
    {
      QueryString("syst:inf:cont:mdat " + date);
    }

    public uint GetControllerCalibrationDate()
    {
      return (uint)QueryInteger("syst:inf:cont:cdat?");
    }

    public void SetControllerCalibrationDate(uint date)
    {
      QueryString("syst:inf:cont:cdat " + date);
    }

    /// <summary>
    /// The board part number and serial number use their own paths under syst:inf:cont:board,
    /// separate from the controller-level fields above.
    /// </summary>
    public string GetControllerBoardPartNumber()
    {
      return QueryString("syst:inf:cont:board:pnum?");
    }

    public void SetControllerBoardPartNumber(string controllerBoardPartNumber)
    {
      QueryString("syst:inf:cont:board:pnum " + controllerBoardPartNumber);
    }

    public string GetControllerBoardSerialNumber()
    {
      return QueryString("syst:inf:cont:board:snum?");
    }

    public void SetControllerBoardSerialNumber(string controllerBoardSerialNumber)
    {
      QueryString("syst:inf:cont:board:snum " + controllerBoardSerialNumber);
    }

    public string GetControllerHeadType()
    {
      throw new Exception("G18.GetControllerHeadType not applicable");
    }

    /// <summary>
    /// Integer state queries count only a reply of 1 as true; 0, 2 or any other number gives false.
    /// </summary>
    public bool GetInterlockOkState()
    {
      return 1 == QueryInteger("?int");
    }

    public bool GetCdrhState()
    {
      return 1 == QueryInteger("?cdrh");
    }

    public bool GetLaserOnState()
    {
      throw new NotImplementedException("G18.GetLaserOnState not implemented.");
    }

    public bool GetSystemFaultState()
    {
      throw new NotImplementedException("G18.GetSystemFaultState not implemented.");
    }

    /// <summary>
    /// Remote mode follows the same rule: a reply of exactly 1 means remote.
    /// </summary>
    public bool GetRemoteMode()
    {
      return QueryInteger("?rem") == 1;
    }

    /// <summary>
    /// Sends rem=1 or rem=0; the parameterless SetRemoteMode and SetLocalMode send those same two
    /// commands.
    /// </summary>
    public void SetRemoteMode(bool state)
    {
      SendCommand("rem=" + (state ? "1" : "0"));
    }

    public void SetRemoteMode()
    {
      SendCommand("rem=1");
    }

    public void SetLocalMode()
    {
      SendCommand("rem=0");
    }

    /// <summary>
    /// ?kswcmd reads the commanded virtual keyswitch, while GetVirtualKeyswitchSense uses the
    /// separate query ?ksw.
    /// </summary>
    public bool GetVirtualKeyswitch()
    {
      return QueryInteger("?kswcmd") == 1;
    }

    public void SetVirtualKeyswitch(bool state)
    {
      SendCommand("kswcmd=" + (state ? "1" : "0"));
    }

    public bool GetVirtualKeyswitchSense()
    {
      return QueryInteger("?ksw") == 1;
    }

    public bool GetPhyiscalKeyswitchSense()
    {
      throw new NotImplementedException("G18.GetPhyiscalKeyswitchSense not implemented.");
    }

    public bool GetAnalogInputEnable()
    {
      return QueryInteger("?anacmd") == 1;
    }

    /// <summary>
    /// Sends anacmd=1 or anacmd=0; GetAnalogInputEnable reads the same value back with ?anacmd.
    /// </summary>
    public void SetAnalogInputEnable(bool state)
    {
      SendCommand("anacmd=" + (state ? "1" : "0"));
    }

    /// <summary>
    /// Only reads: it queries ?ana and returns true for a reply of 1, and no value is written.
    /// </summary>
    public bool SetAnalogInputEnableSense()
    {
      return QueryInteger("?ana") == 1;
    }

    /// <summary>
    /// The shutter command and the shutter sense are separate queries, ?shcmd and ?sh, each true
    /// only for a reply of 1.
    /// </summary>
    public bool GetShutterCommand()
    {
      return QueryInteger("?shcmd") == 1;
    }

    public void SetShutterCommand(bool state)
    {
      SendCommand("shcmd=" + (state ? "1" : "0"));
    }

    public bool GetShutterSense()
    {
      return QueryInteger("?sh") == 1;
    }

    public uint GetGpio0()
    {
      throw new NotImplementedException("G18.GetGpio0 not applicable.");
    }

    public uint GetGpio2()
    {
      throw new NotImplementedException("G18.GetGpio3 not applicable.");
    }

    public uint GetGpio4()
    {
      throw new NotImplementedException("G18.GetGpio4 not applicable.");
    }

    public uint GetGpio5()
    {
      throw new NotImplementedException("G18.GetGpio5 not applicable.");
    }

    /// <summary>
    /// Every exchange goes through these helpers. Each appends a carriage return to the command and
    /// leaves sending and reply parsing to SerialPort, so callers must not add their own
    /// terminator, or the command would carry two.
    /// </summary>
    public string QueryString(string command) { return serialPort.QueryString(command + '\r'); }
    public double QueryDouble(string command) { return serialPort.QueryDouble(command + '\r'); }
    public int QueryInteger(string command) { return serialPort.QueryInteger(command + '\r'); }
    /// <summary>
    /// QueryHex parses a hex reply into a uint; callers that need a byte or ushort cast it down,
    /// which keeps only the low bits.
    /// </summary>
    public uint QueryHex(string command) { return serialPort.QueryHex(command + '\r'); }
    /// <summary>
    /// SendCommand is QueryString under another name: it also reads one reply and returns it as a
    /// string. Every caller in this class ignores that value, but the reply is still consumed from
    /// the port.
    /// </summary>
    public string SendCommand(string command) { return serialPort.QueryString(command + '\r'); }

    /// <summary>
    /// Hour counters are written with four decimals, so 1234.56789 goes out as 1234.5679; the
    /// setters send through QueryString and discard the reply.
    /// </summary>
    public double GetFapBoardHours()
    {
      return QueryDouble("?fapbh");
    }

    public void SetFapBoardHours(double hours)
    {
      QueryString(string.Format("fapbh={0:0.0000}", hours));
    }

    public double GetFapHours()
    {
      return QueryDouble("?faph");
    }

    public void SetFapHours(double hours)
    {
      QueryString(string.Format("faph={0:0.0000}", hours));
    }

    /// <summary>
    /// System hours use syst:hours= with an equals sign after the path, unlike the space-separated
    /// path setters elsewhere in the class.
    /// </summary>
    public double GetSystemHours()
    {
      return QueryDouble("syst:hours?");
    }

    public void SetSystemHours(double hours)
    {
      QueryString(string.Format("syst:hours={0:0.0000}", hours));
    }

    /// <summary>
    /// Head hours are read with ?hh and written with hh=, using the same four-decimal format as the
    /// other hour counters.
    /// </summary>
    public double GetHeadHours()
    {
      return QueryDouble("?hh");
    }

    public double GetHeadChipHours()
    {
      throw new NotSupportedException("G18.GetHeadChipHours is not supported.");
    }

    public double GetHeadOffsetHours()
    {
      throw new NotSupportedException("G18.GetHeadOffsetHours is not supported.");
    }

    public void SetHeadHours(double hours)
    {
      QueryString(string.Format("hh={0:0.0000}", hours));
    }

    public string ConfigureHeadHourMeter()
    {
      throw new NotSupportedException("G18.ConfigureHeadHourMeter is not supported.");
    }

    /// <summary>
    /// The cycle count is an int and is sent in plain decimal as syst:cycles=value.
    /// </summary>
    public int GetSystemCycles()
    {
      return QueryInteger("syst:cycles?");
    }

    public void SetSystemCycles(int cycles)
    {
      QueryString(string.Format("syst:cycles={0}", cycles));
    }

    public int GetMainTempSetpointPot()
    {
      throw new NotImplementedException("G18.GetMainTempSetpointPot not implemented.");
    }

    public void SetMainTempSetpointPot(int pot)
    {
      throw new NotImplementedException("G18.SetMainTempSetpointPot not implemented.");
    }

    public int GetMainTempSetpointPotMemory()
    {
      throw new NotImplementedException("G18.GetMainTempSetpointPotMemory not implemented.");
    }

    public void SetMainTempSetpointPotMemory(int pot)
    {
      throw new NotImplementedException("G18.SetMainTempSetpointPotMemory not implemented.");
    }

    /// <summary>
    /// The Main temperature members send exactly the commands of the Res members (trescmd, ?tres,
    /// ?resd, cal:temp:res and sour:temp:res), so either family reads and changes the same device
    /// values.
    /// </summary>
    public double GetMainTempSetpointDegC()
    {
      return QueryDouble("?trescmd");
    }

    /// <summary>
    /// Identical to SetResTempSetpointDegC, down to the three-decimal format.
    /// </summary>
    public void SetMainTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("trescmd={0:0.000}", degC));
    }

    public double GetMainTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:res:setp?");
    }

    public void SetMainTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:res:setp {0:0.000}", degC));
    }

    public double GetMainTempSetpointOhm()
    {
      throw new NotImplementedException("G18.GetMainTempSetpointOhm not implemented.");
    }

    public void SetMainTempSetpointOhm(double ohm)
    {
      throw new NotImplementedException("G18.SetMainTempSetpointOhm not implemented.");
    }

    public double GetMainTempSetpointOhmMemory()
    {
      throw new NotImplementedException("G18.GetMainTempSetpointOhmMemory not implemented.");
    }

    public void SetMainTempSetpointOhmMemory(double ohm)
    {
      throw new NotImplementedException("G18.SetMainTempSetpointOhmMemory not implemented.");
    }

    public double GetMainTempSetpointVolt()
    {
      throw new NotImplementedException("G18.GetMainTempSetpointVolt not implemented.");
    }

    public void SetMainTempSetpointVolt(double volt)
    {
      throw new NotImplementedException("G18.SetMainTempSetpointVolt not implemented.");
    }

    public double GetMainTempSetpointVoltMemory()
    {
      throw new NotImplementedException("G18.GetMainTempSetpointVoltMemory not implemented.");
    }

    public void SetMainTempSetpointVoltMemory(double volt)
    {
      throw new NotImplementedException("G18.SetMainTempSetpointVoltMemory not implemented.");
    }

    /// <summary>
    /// Reads ?tres, the same query as GetResTempSenseDegC.
    /// </summary>
    public double GetMainTempSenseDegC()
    {
      return QueryDouble("?tres");
    }

    public double GetMainTempSenseOhm()
    {
      throw new NotImplementedException("G18.GetMainTempSenseOhm not implemented.");
    }

    public double GetMainTempSenseVolt()
    {
      throw new NotImplementedException("G18.GetMainTempSenseVolt not implemented.");
    }

    public int GetMainTempSenseAdc()
    {
      throw new NotImplementedException("G18.GetMainTempSenseAdc not implemented.");
    }

    /// <summary>
    /// Servo readouts on the shared sour:temp:res:serv paths, one query each with no caching.
    /// </summary>
    public double GetMainTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:res:serv:pvar?");
    }

    public double GetMainTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:res:serv:pterm?");
    }

    public double GetMainTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:res:serv:iterm?");
    }

    public double GetMainTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:res:serv:dterm?");
    }

    public double GetMainTempServoOutput()
    {
      return QueryDouble("sour:temp:res:serv:outp?");
    }

    public double GetMainTempDriveVolt()
    {
      return QueryDouble("?resd");
    }

    public double GetMainTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:res:driv:outp?");
    }

    /// <summary>
    /// Writes the shared res drive output path with three decimals.
    /// </summary>
    public void SetMainTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:res:driv:outp {0:0.000}", volt));
    }

    public bool GetMainTempFault()
    {
      throw new NotImplementedException("G18.GetMainTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of sour:temp:res:creg, the same register and bit that the Res break-interlock methods
    /// use.
    /// </summary>
    public bool GetMainTempBreakInterlock()
    {
      return (GetMainTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetMainTempServoEnable()
    {
      return QueryString("sour:temp:res:serv:enab?") == "ON";
    }

    public void SetMainTempServoEnable(bool state)
    {
      QueryString("sour:temp:res:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetMainTempDriverEnable()
    {
      return QueryString("sour:temp:res:driv:enab?") == "ON";
    }

    public void SetMainTempDriverEnable(bool state)
    {
      QueryString("sour:temp:res:driv:enab " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Read-modify-write on the shared res register, so a change made here is visible through
    /// GetResTempBreakInterlock and the other way round.
    /// </summary>
    public void SetMainTempBreakInterlock(bool state)
    {
      var controlRegister = GetMainTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetMainTempControlRegister(controlRegister);
    }

    /// <summary>
    /// Same register and the same {0:X} write form as the Res control-register pair.
    /// </summary>
    public uint GetMainTempControlRegister()
    {
      return QueryHex("sour:temp:res:creg?");
    }

    public void SetMainTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:res:creg {0:X}", value));
    }

    public uint GetMainTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:res:creg?");
    }

    public void SetMainTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:res:creg {0:X}", value));
    }

    public uint GetMainTempStatusRegister()
    {
      return QueryHex("sour:temp:res:sreg?");
    }

    public void SetMainTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:res:sreg {0:X}", value));
    }

    /// <summary>
    /// Same 0.5-step nibble in bits 8-11 as the Res threshold, read from the same register, so both
    /// always decode the same value.
    /// </summary>
    public double GetMainTempAlarmThreshold()
    {
      return (int)((GetMainTempControlRegister() & 0x00000F00) >> 8) * 0.5;
    }

    /// <summary>
    /// Range 0 to 7.5 in 0.5 steps; a value whose step rounds outside 0-15 is dropped without a
    /// write.
    /// </summary>
    public void SetMainTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetMainTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetMainTempControlRegister(controlRegister);
    }

    public double GetMainTempAlarmThresholdMemory()
    {
      return (int)((GetMainTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.5;
    }

    /// <summary>
    /// Memory form, editing cal:temp:res:creg through SetMainTempControlRegisterMemory with the
    /// same rounding and range rule.
    /// </summary>
    public void SetMainTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetMainTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetMainTempControlRegisterMemory(controlRegister);
    }

    /// <summary>
    /// Head-side commands are the controller commands with a leading backslash: \v? here, against
    /// v? for the controller version.
    /// </summary>
    public string GetHeadFirmwareVersion()
    {
      return QueryString("\\v?");
    }

    /// <summary>
    /// Reboots the head with \z!, the backslash form of the controller's z!, followed by the same
    /// 500 ms wait.
    /// </summary>
    public void RebootHeadFirmware()
    {
      SendCommand("\\z!");
      System.Threading.Thread.Sleep(500); // Give the head time to boot
    }

    /// <summary>
    /// Head identity setters use SendCommand; the serial number and type use the short code form
    /// name=value, and the rest use info paths.
    /// </summary>
    public string GetHeadPartNumber()
    {
      return QueryString("syst:inf:pnum?");
    }

    public void SetHeadPartNumber(string headPartNumber)
    {
      SendCommand("syst:inf:pnum " + headPartNumber);
    }

    public string GetHeadSerialNumber()
    {
      return QueryString("?hid");
    }

    public void SetHeadSerialNumber(string headSerialNumber)
    {
      SendCommand("hid=" + headSerialNumber);
    }

    /// <summary>
    /// Raw head type text that GetLaserSystemType maps to the enum, so changing it with SetHeadType
    /// changes what Unlock detects on an instance that has not cached a type yet.
    /// </summary>
    public string GetHeadType()
    {
      return QueryString("?htype");
    }

    public void SetHeadType(string headType)
    {
      SendCommand("htype=" + headType);
    }

    public uint GetHeadManufactureDate()
    {
      return (uint)QueryInteger("syst:inf:mdat?");
    }

    /// <summary>
    /// The date is appended in decimal; the reply is read as a string and discarded.
    /// </summary>
    public void SetHeadManufactureDate(uint date)
    {
      SendCommand("syst:inf:mdat " + date);
    }

    public uint GetHeadCalibrationDate()
    {
      return (uint)QueryInteger("syst:inf:cdat?");
    }

    public void SetHeadCalibrationDate(uint date)
    {
      SendCommand("syst:inf:cdat " + date);
    }

    /// <summary>
    /// GetHeadPowerRated and GetPowerRatedMemory send the same syst:inf:pow? query; the setters
    /// differ only in format, three decimals here against six there.
    /// </summary>
    public double GetHeadPowerRated()
    {
      return QueryDouble("syst:inf:pow?");
    }

    public void SetHeadPowerRated(double power)
    {
      SendCommand(string.Format("syst:inf:pow {0:0.000}", power));
    }

    /// <summary>
    /// Stored head wavelength; IsVisible and IsUV compare it with the 400.0 threshold on every
    /// access.
    /// </summary>
    public double GetHeadWavelength()
    {
      return QueryDouble("syst:inf:wav?");
    }

    /// <summary>
    /// Three decimals, so 532.0 goes out as syst:inf:wav 532.000.
    /// </summary>
    public void SetHeadWavelength(double wavelength)
    {
      SendCommand(string.Format("syst:inf:wav {0:0.000}", wavelength));
    }

    public string GetHeadBoardRevision()
    {
      throw new NotImplementedException("I2cFacade.GetHeadBoardRevision not applicable.");
    }

    public void SetHeadBoardRevision(string headBoardRevision)
    {
      throw new NotImplementedException("I2cFacade.SetHeadBoardRevision not applicable.");
    }

    /// <summary>
    /// Head board serial and part numbers use paths under syst:inf:head:board, written as path
    /// value through SendCommand.
    /// </summary>
    public string GetHeadBoardSerialNumber()
    {
      return QueryString("syst:inf:head:board:snum?");
    }

    public void SetHeadBoardSerialNumber(string headBoardSerialNumber)
    {
      SendCommand("syst:inf:head:board:snum " + headBoardSerialNumber);
    }

    public string GetHeadBoardPartNumber()
    {
      return QueryString("syst:inf:head:board:pnum?");
    }

    public void SetHeadBoardPartNumber(string headBoardPartNumber)
    {
      SendCommand("syst:inf:head:board:pnum " + headBoardPartNumber);
    }

    /// <summary>
    /// Configuration bytes are read through QueryHex and cast to byte, which keeps the low 8 bits,
    /// so a reply of 1A3 would become 0xA3. The setters send uppercase hex, so 10 goes out as
    /// cfg0=A.
    /// </summary>
    public byte GetConfigurationByte0()
    {
      return (byte)QueryHex("?cfg0");
    }

    public void SetConfigurationByte0(byte value)
    {
      SendCommand(string.Format("cfg0={0:X}", value));
    }

    public byte GetConfigurationByte1()
    {
      return (byte)QueryHex("?cfg1");
    }

    public void SetConfigurationByte1(byte value)
    {
      SendCommand(string.Format("cfg1={0:X}", value));
    }

    public byte GetConfigurationByte2()
    {
      return (byte)QueryHex("?cfg2");
    }

    public void SetConfigurationByte2(byte value)
    {
      SendCommand(string.Format("cfg2={0:X}", value));
    }

    public byte GetConfigurationByte3()
    {
      return (byte)QueryHex("?cfg3");
    }

    public void SetConfigurationByte3(byte value)
    {
      SendCommand(string.Format("cfg3={0:X}", value));
    }

    public uint GetConfigurationWord()
    {
      throw new NotImplementedException("G18.GetConfigurationWord not implemented.");
    }

    public void SetConfigurationWord(uint word)
    {
      throw new NotImplementedException("G18.SetConfigurationWord not implemented");
    }

    public void SetConfigurationCurrentLimit(double current)
    {
      throw new NotSupportedException("G18.SetConfigurationCurrentLimit not supported");
    }

    public void SetConfigurationMainTempSetpoint(double temp)
    {
      throw new NotSupportedException("G18.SetConfigurationMainTempSetpoint not supported");
    }

    public void SetConfigurationPowerSetpoint(double power)
    {
      throw new NotSupportedException("G18.SetConfigurationPowerSetpoint not supported");
    }

    public void SetConfigurationPowerLimit(double power)
    {
      throw new NotSupportedException("G18.SetConfigurationPowerLimit not supported");
    }

    /// <summary>
    /// The legacy fault word is the low 16 bits of the ?ff hex reply.
    /// </summary>
    public ushort GetLegacyFault()
    {
      return (ushort)QueryHex("?ff");
    }

    /// <summary>
    /// Fault, latch and mask are read as uint from hex replies. The latch and mask setters write
    /// hex as name=value and read the reply through QueryInteger, then discard it.
    /// </summary>
    public uint GetControllerFault()
    {
      return QueryHex("?cff");
    }

    public uint GetControllerFaultLatch()
    {
      return QueryHex("?cfl");
    }

    /// <summary>
    /// Writes, for example, 255 as cfl=FF; the value is formatted as hex even though the reply is
    /// parsed as an integer.
    /// </summary>
    public void SetControllerFaultLatch(uint value)
    {
      QueryInteger("cfl=" + value.ToString("X"));
    }

    public uint GetControllerFaultMask()
    {
      return QueryHex("?cfm");
    }

    public void SetControllerFaultMask(uint value)
    {
      QueryInteger("cfm=" + value.ToString("X"));
    }

    /// <summary>
    /// The head registers mirror the controller ones: ?hff, ?hfl and ?hfm instead of ?cff, ?cfl and
    /// ?cfm.
    /// </summary>
    public uint GetHeadFault()
    {
      return QueryHex("?hff");
    }

    public uint GetHeadFaultLatch()
    {
      return QueryHex("?hfl");
    }

    public void SetHeadFaultLatch(uint value)
    {
      QueryInteger("hfl=" + value.ToString("X"));
    }

    /// <summary>
    /// Head fault mask; SetBreakInterlockOnTemperatureFault reads it and rewrites it, changing only
    /// the low 16 bits.
    /// </summary>
    public uint GetHeadFaultMask()
    {
      return QueryHex("?hfm");
    }

    /// <summary>
    /// Sent as hfm=hex, so 0x0003FFFF goes out as hfm=3FFFF.
    /// </summary>
    public void SetHeadFaultMask(uint value)
    {
      QueryInteger("hfm=" + value.ToString("X"));
    }

    /// <summary>
    /// The current setpoint and limit use short codes with three decimals; the limit also has a
    /// Memory form under cal:curr:lim.
    /// </summary>
    public double GetCurrentSetpoint()
    {
      return QueryDouble("?ccmd");
    }

    public void SetCurrentSetpoint(double current)
    {
      SendCommand(string.Format("ccmd={0:0.000}", current));
    }

    public double GetCurrentSetpointMemory()
    {
      throw new NotSupportedException("G18.GetCurrentSetpoint is not supported.");
    }

    public void SetCurrentSetpointMemory(double current)
    {
      throw new NotSupportedException("G18.SetCurrentSetpointMemory is not supported.");
    }

    /// <summary>
    /// The live limit uses ?clim / clim=, and the stored limit uses the separate cal:curr:lim path.
    /// </summary>
    public double GetCurrentLimit()
    {
      return QueryDouble("?clim");
    }

    public void SetCurrentLimit(double current)
    {
      SendCommand(string.Format("clim={0:0.000}", current));
    }

    public double GetCurrentLimitMemory()
    {
      return QueryDouble("cal:curr:lim?");
    }

    public void SetCurrentLimitMemory(double current)
    {
      SendCommand(string.Format("cal:curr:lim {0:0.000}", current));
    }

    /// <summary>
    /// Sensed current from ?c, read separately from the commanded setpoint.
    /// </summary>
    public double GetCurrentSense()
    {
      return QueryDouble("?c");
    }

    /// <summary>
    /// Power values are written with six decimals, so 0.0015 goes out as pcmd=0.001500.
    /// </summary>
    public double GetPowerSetpoint()
    {
      return QueryDouble("?pcmd");
    }

    public void SetPowerSetpoint(double power)
    {
      SendCommand(string.Format("pcmd={0:0.000000}", power));
    }

    public double GetPowerSetpointMemory()
    {
      throw new NotSupportedException("G18.GetPowerSetpoint is not supported.");
    }

    public void SetPowerSetpointMemory(double power)
    {
      throw new NotSupportedException("G18.SetPowerSetpointMemory is not supported.");
    }

    /// <summary>
    /// The live power limit uses ?plim / plim=, and the Memory limit uses cal:pow:lim; both are
    /// written with six decimals.
    /// </summary>
    public double GetPowerLimit()
    {
      return QueryDouble("?plim");
    }

    public void SetPowerLimit(double power)
    {
      SendCommand(string.Format("plim={0:0.000000}", power));
    }

    public double GetPowerLimitMemory()
    {
      return QueryDouble("cal:pow:lim?");
    }

    public void SetPowerLimitMemory(double power)
    {
      SendCommand(string.Format("cal:pow:lim {0:0.000000}", power));
    }

    public double GetHeadPowerLimit()
    {
      throw new NotSupportedException("G18.GetHeadPowerLimit is not supported.");
    }

    public void SetHeadPowerLimit(double power)
    {
      throw new NotSupportedException("G18.SetHeadPowerLimit is not supported.");
    }

    public double GetHeadPowerLimitMemory()
    {
      throw new NotSupportedException("G18.GetHeadPowerLimitMemory is not supported.");
    }

    public void SetHeadPowerLimitMemory(double power)
    {
      throw new NotSupportedException("G18.SetHeadPowerLimitMemory is not supported.");
    }

    public double GetPowerRatedMemory()
    {
      return QueryDouble("syst:inf:pow?");
    }

    public void SetPowerRatedMemory(double power)
    {
      SendCommand(string.Format("syst:inf:pow {0:0.000000}", power));
    }

    /// <summary>
    /// ?p and ?ph are separate power queries, and GetHeadPowerSense reads the second one.
    /// </summary>
    public double GetPowerSense()
    {
      return QueryDouble("?p");
    }

    public double GetPowerSenseAdc()
    {
      throw new NotImplementedException("G18.GetPowerSenseAdc is not implemented.");
    }

    public double GetHeadPowerSense()
    {
      return QueryDouble("?ph");
    }

    /// <summary>
    /// Chooses its source by controller firmware. When the version text starts with G18C-0.7., it
    /// reads the raw ADC list from ?adc and converts field 2; otherwise it asks ?lddvcmd directly.
    /// The version is queried on every call, so each call costs two exchanges.
    /// </summary>
    public double GetLddVoltageCommandSense()
    {
      if (GetControllerFirmwareVersion().StartsWith("G18C-0.7."))
      {
        // A full scale of 5.0 over 4095 counts makes one count about 1.221 mV.
        const double vReference = 5.0;
        const int adcMax = 4095;
        const int adc1Index = 2;
        // Splits on commas and converts the third field, so a count of 2048 gives 5.0 / 4095 *
        // 2048 ≈ 2.5006. Fewer than three fields throws IndexOutOfRangeException, and a field that
        // double.Parse cannot read throws FormatException.
        var adcCounts = QueryString("?adc").Split(',');
        return (vReference / adcMax) * double.Parse(adcCounts[adc1Index]);
      }
      else
      {
        return QueryDouble("?lddvcmd");
      }
    }

    /// <summary>
    /// Same version-dependent choice as the command sense, but it reads ?adc field 0 or ?lddvout.
    /// </summary>
    public double GetLddVoltageOutputSense()
    {
      if (GetControllerFirmwareVersion().StartsWith("G18C-0.7."))
      {
        const double vReference = 5.0;
        const int adcMax = 4095;
        const int adc0Index = 0;
        var adcCounts = QueryString("?adc").Split(',');
        // A count of 4095 in field 0 maps to the full 5.0 and a count of 0 to 0.0.
        return (vReference / adcMax) * double.Parse(adcCounts[adc0Index]);
      }
      else
      {
        return QueryDouble("?lddvout");
      }
    }

    /// <summary>
    /// Gain is read as an int and cast to ushort, and written in plain decimal.
    /// </summary>
    public ushort GetPhotodiodeGain()
    {
      return (ushort)QueryInteger("?pdgain");
    }

    public void SetPhotodiodeGain(ushort value)
    {
      SendCommand("pdgain=" + value);
    }

    public ushort GetPhotodiodeGainMemory()
    {
      return (ushort)QueryInteger("cal:pow:pdgain?");
    }

    public void SetPhotodiodeGainMemory(ushort value)
    {
      SendCommand("cal:pow:pdgain " + value);
    }

    /// <summary>
    /// Fixed maximum returned without any device query.
    /// </summary>
    public ushort GetPhotodiodeGainMaximum()
    {
      return 2047;
    }

    /// <summary>
    /// Live full scale is under sour:pow:fscale and stored full scale under cal:pow:fscale; both
    /// are written with six decimals.
    /// </summary>
    public double GetPowerFullScale()
    {
      return QueryDouble("sour:pow:fscale?");
    }

    public void SetPowerFullScale(double power)
    {
      SendCommand(string.Format("sour:pow:fscale {0:0.000000}", power));
    }

    public double GetPowerFullScaleMemory()
    {
      return QueryDouble("cal:pow:fscale?");
    }

    public void SetPowerFullScaleMemory(double power)
    {
      SendCommand(string.Format("cal:pow:fscale {0:0.000000}", power));
    }

    /// <summary>
    /// Reads the commanded mode with ?cmodecmd: 1 means current mode, and any other reply counts as
    /// power mode. The sensed mode is the separate ?cmode query.
    /// </summary>
    public bool GetCurrentMode()
    {
      return QueryInteger("?cmodecmd") == 1;
    }

    public bool IsCurrentMode()
    {
      return GetCurrentMode();
    }

    /// <summary>
    /// Defined as the negation of GetCurrentMode, so an unexpected reply such as 2 reads as power
    /// mode.
    /// </summary>
    public bool IsPowerMode()
    {
      return !GetCurrentMode();
    }

    public bool GetCurrentModeSense()
    {
      return QueryInteger("?cmode") == 1;
    }

    /// <summary>
    /// Queries the commanded mode first and writes cmodecmd only when it differs, so asking for
    /// current mode while already in it costs one query and sends nothing. Each path makes exactly
    /// one query before any write.
    /// </summary>
    public void SetCurrentMode(bool state)
    {
      if (state && !IsCurrentMode()) SendCommand("cmodecmd=1");
      else if (!state && !IsPowerMode()) SendCommand("cmodecmd=0");
    }

    public void SetCurrentMode()
    {
      SetCurrentMode(true);
    }

    public void SetPowerMode()
    {
      SetCurrentMode(false);
    }

    /// <summary>
    /// LDD registers go out as uppercase hex through SendCommand; the Memory register is under
    /// cal:cont:ldd:creg rather than cal:ldd.
    /// </summary>
    public uint GetLddControlRegister()
    {
      return QueryHex("sour:ldd:creg?");
    }

    public void SetLddControlRegister(uint value)
    {
      SendCommand(string.Format("sour:ldd:creg {0:X}", value));
    }

    public uint GetLddControlRegisterMemory()
    {
      return QueryHex("cal:cont:ldd:creg?");
    }

    public void SetLddControlRegisterMemory(uint value)
    {
      SendCommand(string.Format("cal:cont:ldd:creg {0:X}", value));
    }

    public uint GetLddStatusRegister()
    {
      return QueryHex("sour:ldd:sreg?");
    }

    public void SetLddStatusRegister(uint value)
    {
      SendCommand(string.Format("sour:ldd:sreg {0:X}", value));
    }

    /// <summary>
    /// POLC trim and limit values are six-decimal path writes; 0.5 goes out as 0.500000.
    /// </summary>
    public double GetPolcTrimResistance()
    {
      return QueryDouble("cal:polc:vout:rtrim?");
    }

    public void SetPolcTrimResistance(double resistance)
    {
      SendCommand(string.Format("cal:polc:vout:rtrim {0:0.000000}", resistance));
    }

    public double GetPolcOverCurrentWarningLimit()
    {
      return QueryDouble("cal:polc:warn:ocur:lim?");
    }

    public void SetPolcOverCurrentWarningLimit(double current)
    {
      SendCommand(string.Format("cal:polc:warn:ocur:lim {0:0.000000}", current));
    }

    public double GetPolcOverCurrentFaultLimit()
    {
      return QueryDouble("cal:polc:fault:ocur:lim?");
    }

    public void SetPolcOverCurrentFaultLimit(double current)
    {
      SendCommand(string.Format("cal:polc:fault:ocur:lim {0:0.000000}", current));
    }

    /// <summary>
    /// The fault response is a byte read through QueryHex and written as hex, so 12 goes out as
    /// resp C.
    /// </summary>
    public byte GetPolcOverCurrentFaultResponse()
    {
      return (byte)QueryHex("cal:polc:fault:ocur:resp?");
    }

    public void SetPolcOverCurrentFaultResponse(byte response)
    {
      SendCommand(string.Format("cal:polc:fault:ocur:resp {0:X}", response));
    }

    public int GetLboTempSetpointPot()
    {
      throw new NotImplementedException("G18.GetLboTempSetpointPot not implemented.");
    }

    public void SetLboTempSetpointPot(int pot)
    {
      throw new NotImplementedException("G18.SetLboTempSetpointPot not implemented.");
    }

    public int GetLboTempSetpointPotMemory()
    {
      throw new NotImplementedException("G18.GetLboTempSetpointPotMemory not implemented.");
    }

    public void SetLboTempSetpointPotMemory(int pot)
    {
      throw new NotImplementedException("G18.SetLboTempSetpointPotMemory not implemented.");
    }

    /// <summary>
    /// The Lbo temperature members send the shg commands (tshgcmd, ?tshg, ?shgd, cal:temp:shg and
    /// sour:temp:shg), the same ones the Shg members send, so both names reach the same values.
    /// </summary>
    public double GetLboTempSetpointDegC()
    {
      return QueryDouble("?tshgcmd");
    }

    public void SetLboTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("tshgcmd={0:0.000}", degC));
    }

    public double GetLboTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:shg:setp?");
    }

    public void SetLboTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:shg:setp {0:0.000}", degC));
    }

    public double GetLboTempSetpointOhm()
    {
      throw new NotImplementedException("G18.GetLboTempSetpointOhm not implemented.");
    }

    public void SetLboTempSetpointOhm(double ohm)
    {
      throw new NotImplementedException("G18.SetLboTempSetpointOhm not implemented.");
    }

    public double GetLboTempSetpointOhmMemory()
    {
      throw new NotImplementedException("G18.GetLboTempSetpointOhmMemory not implemented.");
    }

    public void SetLboTempSetpointOhmMemory(double ohm)
    {
      throw new NotImplementedException("G18.SetLboTempSetpointOhmMemory not implemented.");
    }

    public double GetLboTempSetpointVolt()
    {
      throw new NotImplementedException("G18.GetLboTempSetpointVolt not implemented.");
    }

    public void SetLboTempSetpointVolt(double volt)
    {
      throw new NotImplementedException("G18.SetLboTempSetpointVolt not implemented.");
    }

    public double GetLboTempSetpointVoltMemory()
    {
      throw new NotImplementedException("G18.GetLboTempSetpointVoltMemory not implemented.");
    }

    public void SetLboTempSetpointVoltMemory(double volt)
    {
      throw new NotImplementedException("G18.SetLboTempSetpointVoltMemory not implemented.");
    }

    /// <summary>
    /// Reads ?tshg, the same query as GetShgTempSenseDegC.
    /// </summary>
    public double GetLboTempSenseDegC()
    {
      return QueryDouble("?tshg");
    }

    public double GetLboTempSenseOhm()
    {
      throw new NotImplementedException("G18.GetLboTempSenseOhm not implemented.");
    }

    public double GetLboTempSenseVolt()
    {
      throw new NotImplementedException("G18.GetLboTempSenseVolt not implemented.");
    }

    public int GetLboTempSenseAdc()
    {
      throw new NotImplementedException("G18.GetLboTempSenseAdc not implemented.");
    }

    public double GetLboTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:shg:serv:pvar?");
    }

    public double GetLboTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:shg:serv:pterm?");
    }

    public double GetLboTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:shg:serv:iterm?");
    }

    public double GetLboTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:shg:serv:dterm?");
    }

    public double GetLboTempServoOutput()
    {
      return QueryDouble("sour:temp:shg:serv:outp?");
    }

    public double GetLboTempDriveVolt()
    {
      return QueryDouble("?shgd");
    }

    public double GetLboTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:shg:driv:outp?");
    }

    public void SetLboTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:shg:driv:outp {0:0.000}", volt));
    }

    public bool GetLboTempFault()
    {
      throw new NotImplementedException("G18.GetLboTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of sour:temp:shg:creg, shared with GetShgTempBreakInterlock.
    /// </summary>
    public bool GetLboTempBreakInterlock()
    {
      return (GetLboTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetLboTempServoEnable()
    {
      return QueryString("sour:temp:shg:serv:enab?") == "ON";
    }

    public void SetLboTempServoEnable(bool state)
    {
      QueryString("sour:temp:shg:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetLboTempDriverEnable()
    {
      return QueryString("sour:temp:shg:driv:enab?") == "ON";
    }

    public void SetLboTempDriverEnable(bool state)
    {
      QueryString("sour:temp:shg:driv:enab " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Toggles bit 2 of the shared shg register and writes back the 0.1-step threshold nibble
    /// unchanged.
    /// </summary>
    public void SetLboTempBreakInterlock(bool state)
    {
      var controlRegister = GetLboTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetLboTempControlRegister(controlRegister);
    }

    public uint GetLboTempControlRegister()
    {
      return QueryHex("sour:temp:shg:creg?");
    }

    public void SetLboTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:shg:creg {0:X}", value));
    }

    public uint GetLboTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:shg:creg?");
    }

    public void SetLboTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:shg:creg {0:X}", value));
    }

    public uint GetLboTempStatusRegister()
    {
      return QueryHex("sour:temp:shg:sreg?");
    }

    public void SetLboTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:shg:sreg {0:X}", value));
    }

    /// <summary>
    /// Threshold nibble in bits 8-11, but with a step of 0.1 instead of 0.5, so the range is 0 to
    /// 1.5; a register of 0x00000704 gives 7 * 0.1 ≈ 0.7.
    /// </summary>
    public double GetLboTempAlarmThreshold()
    {
      return (int)((GetLboTempControlRegister() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Rounds value/0.1 to a step, so 1.26 gives 12.6, rounded to 13, and is written as 0xD00. A
    /// value of 1.6 gives 16 and is dropped without a write.
    /// </summary>
    public void SetLboTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetLboTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetLboTempControlRegister(controlRegister);
    }

    public double GetLboTempAlarmThresholdMemory()
    {
      return (int)((GetLboTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Memory form on cal:temp:shg:creg with the same 0.1 step and the same silent range rule.
    /// </summary>
    public void SetLboTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetLboTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetLboTempControlRegisterMemory(controlRegister);
    }

    public void ClearLboTempCalibration()
    {
      throw new NotSupportedException("G18.ClearShgTempCalibration not implemented.");
    }

    public void SetLboTempCalibrationToDefault()
    {
      throw new NotSupportedException("G18.SetLboTempCalibrationToDefault not implemented.");
    }

    public double GetLboTempCalibrationDT()
    {
      throw new NotSupportedException("G18.GetLboTempCalibrationDT not implemented.");
    }

    public void SetLboTempCalibrationDT(double degC)
    {
      throw new NotSupportedException("G18.SetLboTempCalibrationDT not implemented.");
    }

    public double GetLboTempCalibrationR1()
    {
      throw new NotSupportedException("G18.GetLboTempCalibrationR1 not implemented.");
    }

    public void SetLboTempCalibrationR1(double ohm)
    {
      throw new NotSupportedException("G18.SetLboTempCalibrationR1 not implemented.");
    }

    public double GetLboTempCalibrationR2()
    {
      throw new NotSupportedException("G18.GetLboTempCalibrationR2 not implemented.");
    }

    public void SetLboTempCalibrationR2(double ohm)
    {
      throw new NotSupportedException("G18.SetLboTempCalibrationR2 not implemented.");
    }

    public double GetLboTempCalibrationR3()
    {
      throw new NotSupportedException("G18.GetLboTempCalibrationR3 not implemented.");
    }

    public void SetLboTempCalibrationR3(double ohm)
    {
      throw new NotSupportedException("G18.SetLboTempCalibrationR3 not implemented.");
    }

    public double GetLboTempCalibrationR4()
    {
      throw new NotSupportedException("G18.GetLboTempCalibrationR4 not implemented.");
    }

    public void SetLboTempCalibrationR4(double ohm)
    {
      throw new NotSupportedException("G18.SetLboTempCalibrationR4 not implemented.");
    }

    public int GetBrfTempSetpointPot()
    {
      throw new NotImplementedException("G18.GetBrfTempSetpointPot not implemented.");
    }

    public void SetBrfTempSetpointPot(int pot)
    {
      throw new NotImplementedException("G18.SetBrfTempSetpointPot not implemented.");
    }

    public int GetBrfTempSetpointPotMemory()
    {
      throw new NotImplementedException("G18.GetBrfTempSetpointPotMemory not implemented.");
    }

    public void SetBrfTempSetpointPotMemory(int pot)
    {
      throw new NotImplementedException("G18.SetBrfTempSetpointPotMemory not implemented.");
    }

    /// <summary>
    /// The Brf members use the brf command set: short codes tbrfcmd, ?tbrf and ?brfd, plus paths
    /// under cal:temp:brf and sour:temp:brf.
    /// </summary>
    public double GetBrfTempSetpointDegC()
    {
      return QueryDouble("?tbrfcmd");
    }

    public void SetBrfTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("tbrfcmd={0:0.000}", degC));
    }

    public double GetBrfTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:brf:setp?");
    }

    public void SetBrfTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:brf:setp {0:0.000}", degC));
    }

    public double GetBrfTempSetpointOhm()
    {
      throw new NotImplementedException("G18.GetBrfTempSetpointOhm not implemented.");
    }

    public void SetBrfTempSetpointOhm(double ohm)
    {
      throw new NotImplementedException("G18.SetBrfTempSetpointOhm not implemented.");
    }

    public double GetBrfTempSetpointOhmMemory()
    {
      throw new NotImplementedException("G18.GetBrfTempSetpointOhmMemory not implemented.");
    }

    public void SetBrfTempSetpointOhmMemory(double ohm)
    {
      throw new NotImplementedException("G18.SetBrfTempSetpointOhmMemory not implemented.");
    }

    public double GetBrfTempSetpointVolt()
    {
      throw new NotImplementedException("G18.GetBrfTempSetpointVolt not implemented.");
    }

    public void SetBrfTempSetpointVolt(double volt)
    {
      throw new NotImplementedException("G18.SetBrfTempSetpointVolt not implemented.");
    }

    public double GetBrfTempSetpointVoltMemory()
    {
      throw new NotImplementedException("G18.GetBrfTempSetpointVoltMemory not implemented.");
    }

    public void SetBrfTempSetpointVoltMemory(double volt)
    {
      throw new NotImplementedException("G18.SetBrfTempSetpointVoltMemory not implemented.");
    }

    /// <summary>
    /// Sensed temperature by short code, separate from the servo process variable read by path
    /// below.
    /// </summary>
    public double GetBrfTempSenseDegC()
    {
      return QueryDouble("?tbrf");
    }

    public double GetBrfTempSenseOhm()
    {
      throw new NotImplementedException("G18.GetBrfTempSenseOhm not implemented.");
    }

    public double GetBrfTempSenseVolt()
    {
      throw new NotImplementedException("G18.GetBrfTempSenseVolt not implemented.");
    }

    public int GetBrfTempSenseAdc()
    {
      throw new NotImplementedException("G18.GetBrfTempSenseAdc not implemented.");
    }

    /// <summary>
    /// Brf servo readouts, one query each under sour:temp:brf:serv, with no caching.
    /// </summary>
    public double GetBrfTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:brf:serv:pvar?");
    }

    public double GetBrfTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:brf:serv:pterm?");
    }

    public double GetBrfTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:brf:serv:iterm?");
    }

    public double GetBrfTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:brf:serv:dterm?");
    }

    public double GetBrfTempServoOutput()
    {
      return QueryDouble("sour:temp:brf:serv:outp?");
    }

    public double GetBrfTempDriveVolt()
    {
      return QueryDouble("?brfd");
    }

    public double GetBrfTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:brf:driv:outp?");
    }

    public void SetBrfTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:brf:driv:outp {0:0.000}", volt));
    }

    public bool GetBrfTempFault()
    {
      throw new NotImplementedException("G18.GetBrfTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of the brf control register, with the same set and clear masks as the other
    /// temperature loops.
    /// </summary>
    public bool GetBrfTempBreakInterlock()
    {
      return (GetBrfTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetBrfTempServoEnable()
    {
      return QueryString("sour:temp:brf:serv:enab?") == "ON";
    }

    public void SetBrfTempServoEnable(bool state)
    {
      QueryString("sour:temp:brf:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetBrfTempDriverEnable()
    {
      return QueryString("sour:temp:brf:driv:enab?") == "ON";
    }

    public void SetBrfTempDriverEnable(bool state)
    {
      QueryString("sour:temp:brf:driv:enab " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Keeps the threshold nibble and every other bit as read while setting or clearing bit 2.
    /// </summary>
    public void SetBrfTempBreakInterlock(bool state)
    {
      var controlRegister = GetBrfTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetBrfTempControlRegister(controlRegister);
    }

    public uint GetBrfTempControlRegister()
    {
      return QueryHex("sour:temp:brf:creg?");
    }

    public void SetBrfTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:brf:creg {0:X}", value));
    }

    public uint GetBrfTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:brf:creg?");
    }

    public void SetBrfTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:brf:creg {0:X}", value));
    }

    public uint GetBrfTempStatusRegister()
    {
      return QueryHex("sour:temp:brf:sreg?");
    }

    public void SetBrfTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:brf:sreg {0:X}", value));
    }

    /// <summary>
    /// 0.1-step threshold like Lbo and Shg; a register of 0x00000F00 gives the maximum, 15 * 0.1 ≈
    /// 1.5.
    /// </summary>
    public double GetBrfTempAlarmThreshold()
    {
      return (int)((GetBrfTempControlRegister() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Values from about -0.05 up to 1.5 round to steps 0-15 and are written; with ties-to-even,
    /// 1.55 rounds to 16 and is ignored.
    /// </summary>
    public void SetBrfTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetBrfTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetBrfTempControlRegister(controlRegister);
    }

    public double GetBrfTempAlarmThresholdMemory()
    {
      return (int)((GetBrfTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Memory form on cal:temp:brf:creg, with the same rounding and the same silent drop outside
    /// 0-15.
    /// </summary>
    public void SetBrfTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetBrfTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetBrfTempControlRegisterMemory(controlRegister);
    }

    public void ClearBrfTempCalibration()
    {
      throw new NotSupportedException("G18.ClearBrfTempCalibration not implemented.");
    }

    public void SetBrfTempCalibrationToDefault()
    {
      throw new NotSupportedException("G18.SetBrfTempCalibrationToDefault not implemented.");
    }

    public double GetBrfTempCalibrationDT()
    {
      throw new NotSupportedException("G18.GetBrfTempCalibrationDT not implemented.");
    }

    public void SetBrfTempCalibrationDT(double degC)
    {
      throw new NotSupportedException("G18.SetBrfTempCalibrationDT not implemented.");
    }

    public double GetBrfTempCalibrationR1()
    {
      throw new NotSupportedException("G18.GetBrfTempCalibrationR1 not implemented.");
    }

    public void SetBrfTempCalibrationR1(double ohm)
    {
      throw new NotSupportedException("G18.SetBrfTempCalibrationR1 not implemented.");
    }

    public double GetBrfTempCalibrationR2()
    {
      throw new NotSupportedException("G18.GetBrfTempCalibrationR2 not implemented.");
    }

    public void SetBrfTempCalibrationR2(double ohm)
    {
      throw new NotSupportedException("G18.SetBrfTempCalibrationR2 not implemented.");
    }

    public double GetBrfTempCalibrationR3()
    {
      throw new NotSupportedException("G18.GetBrfTempCalibrationR3 not implemented.");
    }

    public void SetBrfTempCalibrationR3(double ohm)
    {
      throw new NotSupportedException("G18.SetBrfTempCalibrationR3 not implemented.");
    }

    public double GetBrfTempCalibrationR4()
    {
      throw new NotSupportedException("G18.GetBrfTempCalibrationR4 not implemented.");
    }

    public void SetBrfTempCalibrationR4(double ohm)
    {
      throw new NotSupportedException("G18.SetBrfTempCalibrationR4 not implemented.");
    }

    /// <summary>
    /// Identification strings follow the backslash convention: *idn? goes to the controller and
    /// \*idn? to the head.
    /// </summary>
    public string GetControllerIdn()
    {
      return QueryString("*idn?");
    }

    public string GetHeadIdn()
    {
      return QueryString("\\*idn?");
    }

    /// <summary>
    /// *rst and \*rst are sent with no wait afterwards, unlike the reboot methods, which pause 500
    /// ms.
    /// </summary>
    public void ResetController()
    {
      SendCommand("*rst");
    }

    public void ResetHead()
    {
      SendCommand("\\*rst");
    }

    /// <summary>
    /// One FAP setpoint, tfapcmd, pairs with two sensor readings taken separately by ?tfap1 and
    /// ?tfap2.
    /// </summary>
    public double GetFapTempSetpointDegC()
    {
      return QueryDouble("?tfapcmd");
    }

    public void SetFapTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("tfapcmd={0:0.000}", degC));
    }

    public double GetFapTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:fap:setp?");
    }

    public void SetFapTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:fap:setp {0:0.000}", degC));
    }

    public double GetFap1TempSenseDegC()
    {
      return QueryDouble("?tfap1");
    }

    public double GetFap2TempSenseDegC()
    {
      return QueryDouble("?tfap2");
    }

    public double GetFapTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:fap:serv:pvar?");
    }

    public double GetFapTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:fap:serv:pterm?");
    }

    public double GetFapTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:fap:serv:iterm?");
    }

    public double GetFapTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:fap:serv:dterm?");
    }

    public double GetFapTempServoOutput()
    {
      return QueryDouble("sour:temp:fap:serv:outp?");
    }

    /// <summary>
    /// FAP drive by short code ?fapd; the commanded output is on the sour:temp:fap:driv:outp path.
    /// </summary>
    public double GetFapTempDriveVolt()
    {
      return QueryDouble("?fapd");
    }

    public double GetFapTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:fap:driv:outp?");
    }

    public void SetFapTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:fap:driv:outp {0:0.000}", volt));
    }

    public bool GetFapTempFault()
    {
      throw new NotImplementedException("G18.GetFapTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of the single fap control register, which also holds both FAP alarm thresholds.
    /// </summary>
    public bool GetFapTempBreakInterlock()
    {
      return (GetFapTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetFapTempServoEnable()
    {
      return QueryString("sour:temp:fap:serv:enab?") == "ON";
    }

    public void SetFapTempServoEnable(bool state)
    {
      QueryString("sour:temp:fap:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetFapTempDriverEnable()
    {
      return QueryString("sour:temp:fap:driv:enab?") == "ON";
    }

    public void SetFapTempDriverEnable(bool state)
    {
      QueryString("sour:temp:fap:driv:enab " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Toggles bit 2 only, so both threshold nibbles in bits 8-15 go back as read.
    /// </summary>
    public void SetFapTempBreakInterlock(bool state)
    {
      var controlRegister = GetFapTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetFapTempControlRegister(controlRegister);
    }

    public uint GetFapTempControlRegister()
    {
      return QueryHex("sour:temp:fap:creg?");
    }

    public void SetFapTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:fap:creg {0:X}", value));
    }

    public uint GetFapTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:fap:creg?");
    }

    public void SetFapTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:fap:creg {0:X}", value));
    }

    public uint GetFapTempStatusRegister()
    {
      return QueryHex("sour:temp:fap:sreg?");
    }

    public void SetFapTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:fap:sreg {0:X}", value));
    }

    /// <summary>
    /// FAP sensor 1's threshold lives in bits 8-11 of the shared fap register in 0.5 steps, so
    /// 0x00003500 gives 5 * 0.5 = 2.5.
    /// </summary>
    public double GetFap1TempAlarmThreshold()
    {
      return (int)((GetFapTempControlRegister() & 0x00000F00) >> 8) * 0.5;
    }

    /// <summary>
    /// Masks with 0xFFFFF0FF so sensor 2's nibble in bits 12-15 is untouched; steps outside 0-15
    /// are dropped silently.
    /// </summary>
    public void SetFap1TempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetFapTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetFapTempControlRegister(controlRegister);
    }

    public double GetFap1TempAlarmThresholdMemory()
    {
      return (int)((GetFapTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.5;
    }

    public void SetFap1TempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetFapTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetFapTempControlRegisterMemory(controlRegister);
    }

    /// <summary>
    /// Sensor 2 uses the next nibble, bits 12-15, of the same register, so 0x00003500 gives 3 * 0.5
    /// = 1.5.
    /// </summary>
    public double GetFap2TempAlarmThreshold()
    {
      return (int)((GetFapTempControlRegister() & 0x0000F000) >> 12) * 0.5;
    }

    /// <summary>
    /// Masks with 0xFFFF0FFF so only bits 12-15 change. A value of 3.0 becomes step 6 and is
    /// written as 0x6000, leaving sensor 1's nibble and the interlock bit intact.
    /// </summary>
    public void SetFap2TempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetFapTempControlRegister();
      controlRegister &= 0xFFFF0FFF;
      controlRegister |= (uint)(bits << 12);
      SetFapTempControlRegister(controlRegister);
    }

    public double GetFap2TempAlarmThresholdMemory()
    {
      return (int)((GetFapTempControlRegisterMemory() & 0x0000F000) >> 12) * 0.5;
    }

    /// <summary>
    /// Memory form on cal:temp:fap:creg, with the same bits 12-15 and the same silent range rule.
    /// </summary>
    public void SetFap2TempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetFapTempControlRegisterMemory();
      controlRegister &= 0xFFFF0FFF;
      controlRegister |= (uint)(bits << 12);
      SetFapTempControlRegisterMemory(controlRegister);
    }

    public int GetEtaTempSetpointPot()
    {
      throw new NotImplementedException("G18.GetEtaTempSetpointPot not implemented.");
    }

    public void SetEtaTempSetpointPot(int pot)
    {
      throw new NotImplementedException("G18.SetEtaTempSetpointPot not implemented.");
    }

    public int GetEtaTempSetpointPotMemory()
    {
      throw new NotImplementedException("G18.GetEtaTempSetpointPotMemory not implemented.");
    }

    public void SetEtaTempSetpointPotMemory(int pot)
    {
      throw new NotImplementedException("G18.SetEtaTempSetpointPotMemory not implemented.");
    }

    /// <summary>
    /// The Eta members mix naming: short codes use eta (tetacmd, ?teta, ?etad), while paths use
    /// etal (cal:temp:etal, sour:temp:etal).
    /// </summary>
    public double GetEtaTempSetpointDegC()
    {
      return QueryDouble("?tetacmd");
    }

    public void SetEtaTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("tetacmd={0:0.000}", degC));
    }

    public double GetEtaTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:etal:setp?");
    }

    public void SetEtaTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:etal:setp {0:0.000}", degC));
    }

    public double GetEtaTempSetpointOhm()
    {
      throw new NotImplementedException("G18.GetEtaTempSetpointOhm not implemented.");
    }

    public void SetEtaTempSetpointOhm(double ohm)
    {
      throw new NotImplementedException("G18.SetEtaTempSetpointOhm not implemented.");
    }

    public double GetEtaTempSetpointOhmMemory()
    {
      throw new NotImplementedException("G18.GetEtaTempSetpointOhmMemory not implemented.");
    }

    public void SetEtaTempSetpointOhmMemory(double ohm)
    {
      throw new NotImplementedException("G18.SetEtaTempSetpointOhmMemory not implemented.");
    }

    public double GetEtaTempSetpointVolt()
    {
      throw new NotImplementedException("G18.GetEtaTempSetpointVolt not implemented.");
    }

    public void SetEtaTempSetpointVolt(double volt)
    {
      throw new NotImplementedException("G18.SetEtaTempSetpointVolt not implemented.");
    }

    public double GetEtaTempSetpointVoltMemory()
    {
      throw new NotImplementedException("G18.GetEtaTempSetpointVoltMemory not implemented.");
    }

    public void SetEtaTempSetpointVoltMemory(double volt)
    {
      throw new NotImplementedException("G18.SetEtaTempSetpointVoltMemory not implemented.");
    }

    public double GetEtaTempSenseDegC()
    {
      return QueryDouble("?teta");
    }

    public double GetEtaTempSenseOhm()
    {
      throw new NotImplementedException("G18.GetEtaTempSenseOhm not implemented.");
    }

    public double GetEtaTempSenseVolt()
    {
      throw new NotImplementedException("G18.GetEtaTempSenseVolt not implemented.");
    }

    public int GetEtaTempSenseAdc()
    {
      throw new NotImplementedException("G18.GetEtaTempSenseAdc not implemented.");
    }

    /// <summary>
    /// Servo readouts on sour:temp:etal:serv, one query each with no caching.
    /// </summary>
    public double GetEtaTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:etal:serv:pvar?");
    }

    public double GetEtaTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:etal:serv:pterm?");
    }

    public double GetEtaTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:etal:serv:iterm?");
    }

    public double GetEtaTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:etal:serv:dterm?");
    }

    public double GetEtaTempServoOutput()
    {
      return QueryDouble("sour:temp:etal:serv:outp?");
    }

    public double GetEtaTempDriveVolt()
    {
      return QueryDouble("?etad");
    }

    public double GetEtaTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:etal:driv:outp?");
    }

    public void SetEtaTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:etal:driv:outp {0:0.000}", volt));
    }

    public bool GetEtaTempFault()
    {
      throw new NotImplementedException("G18.GetEtaTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of sour:temp:etal:creg.
    /// </summary>
    public bool GetEtaTempBreakInterlock()
    {
      return (GetEtaTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetEtaTempServoEnable()
    {
      return QueryString("sour:temp:etal:serv:enab?") == "ON";
    }

    public void SetEtaTempServoEnable(bool state)
    {
      QueryString("sour:temp:etal:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetEtaTempDriverEnable()
    {
      return QueryString("sour:temp:etal:driv:enab?") == "ON";
    }

    public void SetEtaTempDriverEnable(bool state)
    {
      QueryString("sour:temp:etal:driv:enab " + (state ? "ON" : "OFF"));
    }

    public void SetEtaTempBreakInterlock(bool state)
    {
      var controlRegister = GetEtaTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetEtaTempControlRegister(controlRegister);
    }

    public uint GetEtaTempControlRegister()
    {
      return QueryHex("sour:temp:etal:creg?");
    }

    public void SetEtaTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:etal:creg {0:X}", value));
    }

    public uint GetEtaTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:etal:creg?");
    }

    public void SetEtaTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:etal:creg {0:X}", value));
    }

    public uint GetEtaTempStatusRegister()
    {
      return QueryHex("sour:temp:etal:sreg?");
    }

    public void SetEtaTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:etal:sreg {0:X}", value));
    }

    /// <summary>
    /// 0.1-step nibble in bits 8-11, with a range of 0 to 1.5.
    /// </summary>
    public double GetEtaTempAlarmThreshold()
    {
      return (int)((GetEtaTempControlRegister() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Rounds to 0.1 steps, then silently drops anything outside 0-15; 0.44 gives 4.4, step 4,
    /// which is written as 0x400.
    /// </summary>
    public void SetEtaTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetEtaTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetEtaTempControlRegister(controlRegister);
    }

    public double GetEtaTempAlarmThresholdMemory()
    {
      return (int)((GetEtaTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Memory form on cal:temp:etal:creg with the same rounding and the same range rule.
    /// </summary>
    public void SetEtaTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetEtaTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetEtaTempControlRegisterMemory(controlRegister);
    }

    public void ClearEtaTempCalibration()
    {
      throw new NotSupportedException("G18.ClearEtaTempCalibration not implemented.");
    }

    public void SetEtaTempCalibrationToDefault()
    {
      throw new NotSupportedException("G18.SetEtaTempCalibrationToDefault not implemented.");
    }

    public double GetEtaTempCalibrationDT()
    {
      throw new NotSupportedException("G18.GetEtaTempCalibrationDT not implemented.");
    }

    public void SetEtaTempCalibrationDT(double degC)
    {
      throw new NotSupportedException("G18.SetEtaTempCalibrationDT not implemented.");
    }

    public double GetEtaTempCalibrationR1()
    {
      throw new NotSupportedException("G18.GetEtaTempCalibrationR1 not implemented.");
    }

    public void SetEtaTempCalibrationR1(double ohm)
    {
      throw new NotSupportedException("G18.SetEtaTempCalibrationR1 not implemented.");
    }

    public double GetEtaTempCalibrationR2()
    {
      throw new NotSupportedException("G18.GetEtaTempCalibrationR2 not implemented.");
    }

    public void SetEtaTempCalibrationR2(double ohm)
    {
      throw new NotSupportedException("G18.SetEtaTempCalibrationR2 not implemented.");
    }

    public double GetEtaTempCalibrationR3()
    {
      throw new NotSupportedException("G18.GetEtaTempCalibrationR3 not implemented.");
    }

    public void SetEtaTempCalibrationR3(double ohm)
    {
      throw new NotSupportedException("G18.SetEtaTempCalibrationR3 not implemented.");
    }

    public double GetEtaTempCalibrationR4()
    {
      throw new NotSupportedException("G18.GetEtaTempCalibrationR4 not implemented.");
    }

    public void SetEtaTempCalibrationR4(double ohm)
    {
      throw new NotSupportedException("G18.SetEtaTempCalibrationR4 not implemented.");
    }

    public int GetThgTempSetpointPot()
    {
      throw new NotImplementedException("G18.GetThgTempSetpointPot not implemented.");
    }

    public void SetThgTempSetpointPot(int pot)
    {
      throw new NotImplementedException("G18.SetThgTempSetpointPot not implemented.");
    }

    public int GetThgTempSetpointPotMemory()
    {
      throw new NotImplementedException("G18.GetThgTempSetpointPotMemory not implemented.");
    }

    public void SetThgTempSetpointPotMemory(int pot)
    {
      throw new NotImplementedException("G18.SetThgTempSetpointPotMemory not implemented.");
    }

    /// <summary>
    /// The Thg members use the thg command set: tthgcmd, ?tthg, ?thgd, and paths under cal:temp:thg
    /// and sour:temp:thg.
    /// </summary>
    public double GetThgTempSetpointDegC()
    {
      return QueryDouble("?tthgcmd");
    }

    public void SetThgTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("tthgcmd={0:0.000}", degC));
    }

    public double GetThgTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:thg:setp?");
    }

    public void SetThgTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:thg:setp {0:0.000}", degC));
    }

    public double GetThgTempSetpointOhm()
    {
      throw new NotImplementedException("G18.GetThgTempSetpointOhm not implemented.");
    }

    public void SetThgTempSetpointOhm(double ohm)
    {
      throw new NotImplementedException("G18.SetThgTempSetpointOhm not implemented.");
    }

    public double GetThgTempSetpointOhmMemory()
    {
      throw new NotImplementedException("G18.GetThgTempSetpointOhmMemory not implemented.");
    }

    public void SetThgTempSetpointOhmMemory(double ohm)
    {
      throw new NotImplementedException("G18.SetThgTempSetpointOhmMemory not implemented.");
    }

    public double GetThgTempSetpointVolt()
    {
      throw new NotImplementedException("G18.GetThgTempSetpointVolt not implemented.");
    }

    public void SetThgTempSetpointVolt(double volt)
    {
      throw new NotImplementedException("G18.SetThgTempSetpointVolt not implemented.");
    }

    public double GetThgTempSetpointVoltMemory()
    {
      throw new NotImplementedException("G18.GetThgTempSetpointVoltMemory not implemented.");
    }

    public void SetThgTempSetpointVoltMemory(double volt)
    {
      throw new NotImplementedException("G18.SetThgTempSetpointVoltMemory not implemented.");
    }

    public double GetThgTempSenseDegC()
    {
      return QueryDouble("?tthg");
    }

    public double GetThgTempSenseOhm()
    {
      throw new NotImplementedException("G18.GetThgTempSenseOhm not implemented.");
    }

    public double GetThgTempSenseVolt()
    {
      throw new NotImplementedException("G18.GetThgTempSenseVolt not implemented.");
    }

    public int GetThgTempSenseAdc()
    {
      throw new NotImplementedException("G18.GetThgTempSenseAdc not implemented.");
    }

    /// <summary>
    /// Thg servo readouts, one query each under sour:temp:thg:serv.
    /// </summary>
    public double GetThgTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:thg:serv:pvar?");
    }

    public double GetThgTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:thg:serv:pterm?");
    }

    public double GetThgTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:thg:serv:iterm?");
    }

    public double GetThgTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:thg:serv:dterm?");
    }

    public double GetThgTempServoOutput()
    {
      return QueryDouble("sour:temp:thg:serv:outp?");
    }

    public double GetThgTempDriveVolt()
    {
      return QueryDouble("?thgd");
    }

    public double GetThgTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:thg:driv:outp?");
    }

    public void SetThgTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:thg:driv:outp {0:0.000}", volt));
    }

    public bool GetThgTempFault()
    {
      throw new NotImplementedException("G18.GetThgTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of sour:temp:thg:creg.
    /// </summary>
    public bool GetThgTempBreakInterlock()
    {
      return (GetThgTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetThgTempServoEnable()
    {
      return QueryString("sour:temp:thg:serv:enab?") == "ON";
    }

    public void SetThgTempServoEnable(bool state)
    {
      QueryString("sour:temp:thg:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetThgTempDriverEnable()
    {
      return QueryString("sour:temp:thg:driv:enab?") == "ON";
    }

    public void SetThgTempDriverEnable(bool state)
    {
      QueryString("sour:temp:thg:driv:enab " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Read-modify-write that changes only bit 2 of the thg register.
    /// </summary>
    public void SetThgTempBreakInterlock(bool state)
    {
      var controlRegister = GetThgTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetThgTempControlRegister(controlRegister);
    }

    public uint GetThgTempControlRegister()
    {
      return QueryHex("sour:temp:thg:creg?");
    }

    public void SetThgTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:thg:creg {0:X}", value));
    }

    public uint GetThgTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:thg:creg?");
    }

    public void SetThgTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:thg:creg {0:X}", value));
    }

    public uint GetThgTempStatusRegister()
    {
      return QueryHex("sour:temp:thg:sreg?");
    }

    public void SetThgTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:thg:sreg {0:X}", value));
    }

    /// <summary>
    /// 0.1-step nibble in bits 8-11: a register of 0x00000300 gives 3 * 0.1 ≈ 0.3.
    /// </summary>
    public double GetThgTempAlarmThreshold()
    {
      return (int)((GetThgTempControlRegister() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// A value of 0.9 gives step 9 and is written as 0x900; 2.0 gives 20 and is dropped without a
    /// write.
    /// </summary>
    public void SetThgTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetThgTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetThgTempControlRegister(controlRegister);
    }

    public double GetThgTempAlarmThresholdMemory()
    {
      return (int)((GetThgTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Memory form on cal:temp:thg:creg with the same rounding and range rule.
    /// </summary>
    public void SetThgTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetThgTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetThgTempControlRegisterMemory(controlRegister);
    }

    public void ClearThgTempCalibration()
    {
      throw new NotSupportedException("G18.ClearThgTempCalibration not implemented.");
    }

    public void SetThgTempCalibrationToDefault()
    {
      throw new NotSupportedException("G18.SetThgTempCalibrationToDefault not implemented.");
    }

    public double GetThgTempCalibrationDT()
    {
      throw new NotSupportedException("G18.GetThgTempCalibrationDT not implemented.");
    }

    public void SetThgTempCalibrationDT(double degC)
    {
      throw new NotSupportedException("G18.SetThgTempCalibrationDT not implemented.");
    }

    public double GetThgTempCalibrationR1()
    {
      throw new NotSupportedException("G18.GetThgTempCalibrationR1 not implemented.");
    }

    public void SetThgTempCalibrationR1(double ohm)
    {
      throw new NotSupportedException("G18.SetThgTempCalibrationR1 not implemented.");
    }

    public double GetThgTempCalibrationR2()
    {
      throw new NotSupportedException("G18.GetThgTempCalibrationR2 not implemented.");
    }

    public void SetThgTempCalibrationR2(double ohm)
    {
      throw new NotSupportedException("G18.SetThgTempCalibrationR2 not implemented.");
    }

    public double GetThgTempCalibrationR3()
    {
      throw new NotSupportedException("G18.GetThgTempCalibrationR3 not implemented.");
    }

    public void SetThgTempCalibrationR3(double ohm)
    {
      throw new NotSupportedException("G18.SetThgTempCalibrationR3 not implemented.");
    }

    public double GetThgTempCalibrationR4()
    {
      throw new NotSupportedException("G18.GetThgTempCalibrationR4 not implemented.");
    }

    public void SetThgTempCalibrationR4(double ohm)
    {
      throw new NotSupportedException("G18.SetThgTempCalibrationR4 not implemented.");
    }

    /// <summary>
    /// Raw diagnostic readouts are returned as unparsed strings, one query each with no conversion.
    /// </summary>
    public string GetControllerAdc()
    {
      return QueryString("?Adc");
    }

    public string GetControllerDac()
    {
      return QueryString("?Dac");
    }

    public string GetControllerGpio()
    {
      return QueryString("?gpio");
    }

    public string GetControllerPwm()
    {
      return QueryString("?pwm");
    }

    /// <summary>
    /// Head versions of the same readouts, each prefixed with a backslash.
    /// </summary>
    public string GetHeadAdc()
    {
      return QueryString("\\?Adc");
    }

    public string GetHeadDac()
    {
      return QueryString("\\?Dac");
    }

    public string GetHeadGpio()
    {
      return QueryString("\\?gpio");
    }

    public string GetHeadPwm()
    {
      return QueryString("\\?pwm");
    }

    public ushort GetLocoGpio0()
    {
      throw new NotSupportedException("G18.GetLocoGpio0 is not supported.");
    }

    public ushort GetLocoGpio2()
    {
      throw new NotSupportedException("G18.GetLocoGpio2 is not supported.");
    }

    public ushort GetLocoGpio4()
    {
      throw new NotSupportedException("G18.GetLocoGpio4 is not supported.");
    }

    public ushort GetLocoGpio5()
    {
      throw new NotSupportedException("G18.GetLocoGpio5 is not supported.");
    }

    public int GetShgTempSetpointPot()
    {
      throw new NotImplementedException("G18.GetShgTempSetpointPot not implemented.");
    }

    public void SetShgTempSetpointPot(int pot)
    {
      throw new NotImplementedException("G18.SetShgTempSetpointPot not implemented.");
    }

    public int GetShgTempSetpointPotMemory()
    {
      throw new NotImplementedException("G18.GetShgTempSetpointPotMemory not implemented.");
    }

    public void SetShgTempSetpointPotMemory(int pot)
    {
      throw new NotImplementedException("G18.SetShgTempSetpointPotMemory not implemented.");
    }

    /// <summary>
    /// The Shg members send the same shg commands as the Lbo members, so a setpoint set through one
    /// is read back through the other.
    /// </summary>
    public double GetShgTempSetpointDegC()
    {
      return QueryDouble("?tshgcmd");
    }

    public void SetShgTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("tshgcmd={0:0.000}", degC));
    }

    public double GetShgTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:shg:setp?");
    }

    public void SetShgTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:shg:setp {0:0.000}", degC));
    }

    public double GetShgTempSetpointOhm()
    {
      throw new NotImplementedException("G18.GetShgTempSetpointOhm not implemented.");
    }

    public void SetShgTempSetpointOhm(double ohm)
    {
      throw new NotImplementedException("G18.SetShgTempSetpointOhm not implemented.");
    }

    public double GetShgTempSetpointOhmMemory()
    {
      throw new NotImplementedException("G18.GetShgTempSetpointOhmMemory not implemented.");
    }

    public void SetShgTempSetpointOhmMemory(double ohm)
    {
      throw new NotImplementedException("G18.SetShgTempSetpointOhmMemory not implemented.");
    }

    public double GetShgTempSetpointVolt()
    {
      throw new NotImplementedException("G18.GetShgTempSetpointVolt not implemented.");
    }

    public void SetShgTempSetpointVolt(double volt)
    {
      throw new NotImplementedException("G18.SetShgTempSetpointVolt not implemented.");
    }

    public double GetShgTempSetpointVoltMemory()
    {
      throw new NotImplementedException("G18.GetShgTempSetpointVoltMemory not implemented.");
    }

    public void SetShgTempSetpointVoltMemory(double volt)
    {
      throw new NotImplementedException("G18.SetShgTempSetpointVoltMemory not implemented.");
    }

    /// <summary>
    /// Reads ?tshg, the same query as GetLboTempSenseDegC.
    /// </summary>
    public double GetShgTempSenseDegC()
    {
      return QueryDouble("?tshg");
    }

    public double GetShgTempSenseOhm()
    {
      throw new NotImplementedException("G18.GetShgTempSenseOhm not implemented.");
    }

    public double GetShgTempSenseVolt()
    {
      throw new NotImplementedException("G18.GetShgTempSenseVolt not implemented.");
    }

    public int GetShgTempSenseAdc()
    {
      throw new NotImplementedException("G18.GetShgTempSenseAdc not implemented.");
    }

    public double GetShgTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:shg:serv:pvar?");
    }

    public double GetShgTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:shg:serv:pterm?");
    }

    public double GetShgTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:shg:serv:iterm?");
    }

    public double GetShgTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:shg:serv:dterm?");
    }

    public double GetShgTempServoOutput()
    {
      return QueryDouble("sour:temp:shg:serv:outp?");
    }

    public double GetShgTempDriveVolt()
    {
      return QueryDouble("?shgd");
    }

    public double GetShgTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:shg:driv:outp?");
    }

    public void SetShgTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:shg:driv:outp {0:0.000}", volt));
    }

    public bool GetShgTempFault()
    {
      throw new NotImplementedException("G18.GetShgTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of sour:temp:shg:creg, the same flag that the Lbo break-interlock methods read and
    /// write.
    /// </summary>
    public bool GetShgTempBreakInterlock()
    {
      return (GetShgTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetShgTempServoEnable()
    {
      return QueryString("sour:temp:shg:serv:enab?") == "ON";
    }

    public void SetShgTempServoEnable(bool state)
    {
      QueryString("sour:temp:shg:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetShgTempDriverEnable()
    {
      return QueryString("sour:temp:shg:driv:enab?") == "ON";
    }

    public void SetShgTempDriverEnable(bool state)
    {
      QueryString("sour:temp:shg:driv:enab " + (state ? "ON" : "OFF"));
    }

    public void SetShgTempBreakInterlock(bool state)
    {
      var controlRegister = GetShgTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetShgTempControlRegister(controlRegister);
    }

    public uint GetShgTempControlRegister()
    {
      return QueryHex("sour:temp:shg:creg?");
    }

    public void SetShgTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:shg:creg {0:X}", value));
    }

    public uint GetShgTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:shg:creg?");
    }

    public void SetShgTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:shg:creg {0:X}", value));
    }

    public uint GetShgTempStatusRegister()
    {
      return QueryHex("sour:temp:shg:sreg?");
    }

    public void SetShgTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:shg:sreg {0:X}", value));
    }

    /// <summary>
    /// 0.1-step nibble in bits 8-11 of the shared shg register, decoded the same way as in
    /// GetLboTempAlarmThreshold.
    /// </summary>
    public double GetShgTempAlarmThreshold()
    {
      return (int)((GetShgTempControlRegister() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Same 0.1-step rounding and silent drop outside 0-15 as SetLboTempAlarmThreshold, on the same
    /// register.
    /// </summary>
    public void SetShgTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetShgTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetShgTempControlRegister(controlRegister);
    }

    public double GetShgTempAlarmThresholdMemory()
    {
      return (int)((GetShgTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.1;
    }

    /// <summary>
    /// Memory form on cal:temp:shg:creg, which the Lbo Memory threshold methods also edit.
    /// </summary>
    public void SetShgTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.1, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetShgTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetShgTempControlRegisterMemory(controlRegister);
    }

    public void ClearShgTempCalibration()
    {
      throw new NotSupportedException("G18.ClearShgTempCalibration not implemented.");
    }

    public void SetShgTempCalibrationToDefault()
    {
      throw new NotSupportedException("G18.SetShgTempCalibrationToDefault not implemented.");
    }

    public double GetShgTempCalibrationDT()
    {
      throw new NotSupportedException("G18.GetShgTempCalibrationDT not implemented.");
    }

    public void SetShgTempCalibrationDT(double degC)
    {
      throw new NotSupportedException("G18.SetShgTempCalibrationDT not implemented.");
    }

    public double GetShgTempCalibrationR1()
    {
      throw new NotSupportedException("G18.GetShgTempCalibrationR1 not implemented.");
    }

    public void SetShgTempCalibrationR1(double ohm)
    {
      throw new NotSupportedException("G18.SetShgTempCalibrationR1 not implemented.");
    }

    public double GetShgTempCalibrationR2()
    {
      throw new NotSupportedException("G18.GetShgTempCalibrationR2 not implemented.");
    }

    public void SetShgTempCalibrationR2(double ohm)
    {
      throw new NotSupportedException("G18.SetShgTempCalibrationR2 not implemented.");
    }

    public double GetShgTempCalibrationR3()
    {
      throw new NotSupportedException("G18.GetShgTempCalibrationR3 not implemented.");
    }

    public void SetShgTempCalibrationR3(double ohm)
    {
      throw new NotSupportedException("G18.SetShgTempCalibrationR3 not implemented.");
    }

    public double GetShgTempCalibrationR4()
    {
      throw new NotSupportedException("G18.GetShgTempCalibrationR4 not implemented.");
    }

    public void SetShgTempCalibrationR4(double ohm)
    {
      throw new NotSupportedException("G18.SetShgTempCalibrationR4 not implemented.");
    }

    /// <summary>
    /// The Ops loop uses topscmd, ?tops and ?opsd, plus paths under cal:temp:ops and sour:temp:ops.
    /// </summary>
    public double GetOpsTempSetpointDegC()
    {
      return QueryDouble("?topscmd");
    }

    public void SetOpsTempSetpointDegC(double degC)
    {
      SendCommand(string.Format("topscmd={0:0.000}", degC));
    }

    public double GetOpsTempSetpointDegCMemory()
    {
      return QueryDouble("cal:temp:ops:setp?");
    }

    public void SetOpsTempSetpointDegCMemory(double degC)
    {
      SendCommand(string.Format("cal:temp:ops:setp {0:0.000}", degC));
    }

    public double GetOpsTempSenseDegC()
    {
      return QueryDouble("?tops");
    }

    public double GetOpsTempServoProcessVariableDegC()
    {
      return QueryDouble("sour:temp:ops:serv:pvar?");
    }

    public double GetOpsTempServoProportionalTerm()
    {
      return QueryDouble("sour:temp:ops:serv:pterm?");
    }

    public double GetOpsTempServoIntegralTerm()
    {
      return QueryDouble("sour:temp:ops:serv:iterm?");
    }

    public double GetOpsTempServoDerivativeTerm()
    {
      return QueryDouble("sour:temp:ops:serv:dterm?");
    }

    public double GetOpsTempServoOutput()
    {
      return QueryDouble("sour:temp:ops:serv:outp?");
    }

    public double GetOpsTempDriveVolt()
    {
      return QueryDouble("?opsd");
    }

    public double GetOpsTempDriveSetpointVolt()
    {
      return QueryDouble("sour:temp:ops:driv:outp?");
    }

    public void SetOpsTempDriveSetpointVolt(double volt)
    {
      SendCommand(string.Format("sour:temp:ops:driv:outp {0:0.000}", volt));
    }

    public bool GetOpsTempFault()
    {
      throw new NotImplementedException("G18.GetOpsTempFault not implemented.");
    }

    /// <summary>
    /// Bit 2 of sour:temp:ops:creg.
    /// </summary>
    public bool GetOpsTempBreakInterlock()
    {
      return (GetOpsTempControlRegister() & 0x00000004) != 0;
    }

    public bool GetOpsTempServoEnable()
    {
      return QueryString("sour:temp:ops:serv:enab?") == "ON";
    }

    public void SetOpsTempServoEnable(bool state)
    {
      QueryString("sour:temp:ops:serv:enab " + (state ? "ON" : "OFF"));
    }

    public bool GetOpsTempDriverEnable()
    {
      return QueryString("sour:temp:ops:driv:enab?") == "ON";
    }

    public void SetOpsTempDriverEnable(bool state)
    {
      QueryString("sour:temp:ops:driv:enab " + (state ? "ON" : "OFF"));
    }

    /// <summary>
    /// Toggles only bit 2 and writes the rest of the ops register back as read.
    /// </summary>
    public void SetOpsTempBreakInterlock(bool state)
    {
      var controlRegister = GetOpsTempControlRegister();
      if (state) controlRegister |= 0x00000004;
      else controlRegister &= 0xFFFFFFFB;
      SetOpsTempControlRegister(controlRegister);
    }

    public uint GetOpsTempControlRegister()
    {
      return QueryHex("sour:temp:ops:creg?");
    }

    public void SetOpsTempControlRegister(uint value)
    {
      QueryString(string.Format("sour:temp:ops:creg {0:X}", value));
    }

    public uint GetOpsTempControlRegisterMemory()
    {
      return QueryHex("cal:temp:ops:creg?");
    }

    public void SetOpsTempControlRegisterMemory(uint value)
    {
      QueryString(string.Format("cal:temp:ops:creg {0:X}", value));
    }

    public uint GetOpsTempStatusRegister()
    {
      return QueryHex("sour:temp:ops:sreg?");
    }

    public void SetOpsTempStatusRegister(uint value)
    {
      QueryString(string.Format("sour:temp:ops:sreg {0:X}", value));
    }

    /// <summary>
    /// The Ops threshold uses 0.5 steps like Res and FAP, with a range of 0 to 7.5.
    /// </summary>
    public double GetOpsTempAlarmThreshold()
    {
      return (int)((GetOpsTempControlRegister() & 0x00000F00) >> 8) * 0.5;
    }

    /// <summary>
    /// A value of 1.2 gives 2.4, step 2, which is written as 0x200 and read back as 1.0.
    /// </summary>
    public void SetOpsTempAlarmThreshold(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetOpsTempControlRegister();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetOpsTempControlRegister(controlRegister);
    }

    public double GetOpsTempAlarmThresholdMemory()
    {
      return (int)((GetOpsTempControlRegisterMemory() & 0x00000F00) >> 8) * 0.5;
    }

    /// <summary>
    /// Memory form on cal:temp:ops:creg, with the same rounding and the same silent range rule.
    /// </summary>
    public void SetOpsTempAlarmThresholdMemory(double value)
    {
      var bits = (int)Math.Round(value / 0.5, 0);
      if (bits < 0 || bits > 15) return;
      var controlRegister = GetOpsTempControlRegisterMemory();
      controlRegister &= 0xFFFFF0FF;
      controlRegister |= (uint)(bits << 8);
      SetOpsTempControlRegisterMemory(controlRegister);
    }
  }
}
