/*
 * Implements IIOPort for a PCA9555 expander addressed by handle and slave address, passing each
 * word through PCA9555Word.
 */
using Ralvinix.I2c.Device;
using System;

namespace Ralvinix.Hops.I2c.Element
{
  public class Pca9555IOPort : IIOPort
  {
    public Pca9555IOPort(UInt32 handle, byte slaveAddress)
    {
      Handle = handle;
      SlaveAddress = slaveAddress;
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

    public virtual UInt32 Read()
    {
      return PCA9555Word.Read(Handle, SlaveAddress);
    }

    public virtual void Write(UInt32 word)
    {
      // The cast keeps only the low 16 bits of word.
      PCA9555Word.Write(Handle, SlaveAddress, (UInt16)word);
    }
  }
}
