/*
 * Exposes a head EEPROM holding only the head type string, read from a fixed location of the
 * M24C64 at the head address.
 */
namespace Ralvinix.Hops.I2c.Subsystem.HeadEeprom
{
    using global::System.Collections.Generic;
    using Ralvinix.Hops.I2c.Element;

    /// <summary>
    /// Head EEPROM of a LoCo FAP mux head, holding only the head type.
    /// </summary>
    public class LocoFapMuxHeadEeprom : AbstractHeadEeprom
    {
        #region Constructors

        public LocoFapMuxHeadEeprom(uint handle)
        {
            CreateCommonItems(handle, I2cAddress.Eeprom.Head);
        }

        #endregion

        #region Methods

        public void CreateCommonItems(uint handle, byte address)
        {
            HeadType = new MemoryElement<string>("Head Type", new M24c64Memory<string>(handle, address, EepromLocation.HeadType));
        }

        /// <summary>
        /// The base elements go first, then a separator entry, then the head type, so the head type
        /// always follows the common entries.
        /// </summary>
        public override void AddElements(ref List<PrimitiveElement> list)
        {
            base.AddElements(ref list);
            AddDummy("********** HEAD DATA **********", ref list);
            Add(HeadType, ref list);
        }

        #endregion
    }
}
