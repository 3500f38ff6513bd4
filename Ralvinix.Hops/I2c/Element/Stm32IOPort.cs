/*
 * Implements IIOPort for a port identified by a bridge handle and a 16-bit location, both fixed at
 * construction.
 */
using Ralvinix.I2c.Device;
using System;

namespace Ralvinix.Hops.I2c.Element
{
  public class Stm32IOPort : IIOPort
  {
    public Stm32IOPort(UInt32 handle, UInt16 location)
    {
      Handle = handle;
      Location = location;
    }

    UInt32 Handle
    {
      get;
      set;
    }

    UInt16 Location
    {
      get;
      set;
    }

    public virtual UInt32 Read()
    {
      return 0;
    }

    public virtual void Write(UInt32 word)
    {
    }
  }
}
