/*
 * Implements IOutputBit for a single bit of a 32-bit STM32 register, addressed by handle, slave
 * address and location.
 */
using System;
using Ralvinix.I2c.Device;
using Ralvinix.I2c;

namespace Ralvinix.Hops.I2c.Element
{
  public class Stm32OutputBit : IOutputBit
  {
    public Stm32OutputBit(UInt32 handle, byte slaveAddress, UInt16 location, byte bitNumber)
    {
      Handle = handle;
      SlaveAddress = slaveAddress;
      Location = location;
      BitNumber = bitNumber;
      // Mask for the chosen bit; bitNumber 5 gives 0x00000020.
      BitMask = (UInt32)(0x00000001 << bitNumber);
    }

    UInt32 Handle
    {
      get;
      set;
    }

    byte SlaveAddress
    {
      get;
      set;
    }

    UInt16 Location
    {
      get;
      set;
    }

    byte BitNumber
    {
      get;
      set;
    }

    UInt32 BitMask
    {
      get;
      set;
    }

    public virtual bool Read()
    {
      return ((Stm32<UInt32>.Read(Handle, SlaveAddress, Location) & BitMask) != 0x00000000);
    }

    public virtual void Write(bool state)
    {
      UInt32 buffer = Stm32<UInt32>.Read(Handle, SlaveAddress, Location);
      // Read-modify-write: the whole register is read, only the masked bit is set or cleared, and
      // the word is written back so the other bits keep their values.
      buffer = state ? (buffer | BitMask) : (buffer & ~BitMask);
      Stm32<UInt32>.Write(Handle, SlaveAddress, Location, buffer);
    }
  }
}
