/*
 * Exposes an IIOPort as a list element that passes whole port words through unchanged and formats
 * them as four hex digits.
 */
using System;

namespace Ralvinix.Hops.I2c.Element
{
  public class IOPortElement : PrimitiveElement
  {
    private IIOPort port;

    public IOPortElement(string description, IIOPort port)
    {
      this.port = port;
      this.Description = description;
      this.Format = "X4";
    }

    public UInt32 Read()
    {
      return port.Read();
    }

    public void Write(UInt32 value)
    {
      port.Write(value);
    }
  }
}
