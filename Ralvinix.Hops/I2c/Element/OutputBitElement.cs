/*
 * Presents an IOutputBit as a list element with a label for each state and an invert flag that
 * applies to both Read and Write.
 */
namespace Ralvinix.Hops.I2c.Element
{
  public class OutputBitElement : PrimitiveElement
  {
    public OutputBitElement(string description, IOutputBit bit, string setText, string clearText, bool invert)
    {
      this.Description = description;
      this.Format = string.Empty;
      OutputBit = bit;
      SetText = setText;
      ClearText = clearText;
      Invert = invert;
    }

    IOutputBit OutputBit
    {
      get;
      set;
    }

    private string SetText
    {
      get;
      set;
    }

    private string ClearText
    {
      get;
      set;
    }

    private bool Invert
    {
      get;
      set;
    }

    public bool Read()
    {
      // Example: with Invert true, a high pin reads false, and Write(true) drives the pin low.
      return Invert ^ OutputBit.Read();
    }

    public string ReadText()
    {
      // Unlike Read, the label follows the raw pin and ignores Invert.
      return OutputBit.Read() ? SetText : ClearText;
    }

    public void Write(bool value)
    {
      OutputBit.Write(Invert ^ value);
    }
  }
}
