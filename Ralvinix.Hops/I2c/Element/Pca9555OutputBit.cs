/*
 * Implements IOutputBit for one pin of a PCA9555 expander. Handle, slave address and bit number
 * are fixed at construction, and Read and Write delegate to PCA9555Bit.GetBit and SetBit.
 */
using System;
using Ralvinix.I2c.Device;
using Ralvinix.I2c;

namespace Ralvinix.Hops.I2c.Element
{
  public class Pca9555OutputBit : IOutputBit
  {
    public Pca9555OutputBit(UInt32 handle, byte slaveAddress, byte bitNumber)
    {
      Handle = handle;
      SlaveAddress = slaveAddress;
      BitNumber = bitNumber;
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

    byte BitNumber
    {
      get;
      set;
    }

    public virtual bool Read()
    {
      return PCA9555Bit.GetBit(Handle, SlaveAddress, BitNumber);
    }

    public virtual void Write(bool state)
    {
      PCA9555Bit.SetBit(Handle, SlaveAddress, BitNumber, state);
    }
  }
}
