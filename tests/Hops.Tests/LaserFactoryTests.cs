/*
 * Checks LaserFactory on the FTDI bus in three ways. It detects the laser type from a head type
 * and board revision written through a DummyFacade, builds the facade for a given type, and checks
 * the element list each laser system builds. Each test instance opens the adapter in a field
 * initializer. For the ASCII-only types the factory returns null.
 */
using System.Linq;
using Ralvinix.Hops.Facade;
using Ralvinix.Hops.I2c.Facade;
using Ralvinix.Hops.I2c.Factory;
using Ralvinix.I2c;
using Ralvinix.I2c.Ftdi;
using Xunit;

namespace Hops.Tests
{
    /// <summary>LaserFactory and the laser systems on the FTDI stand-in's bus.</summary>
    public class LaserFactoryTests
    {
        private readonly uint h = FtdiConnectOne.Open();

        /// <summary>
        /// Tina revisions are matched by their first letter, so "A1" gives TinaAx and "C2" gives
        /// TinaCx. An unlisted letter such as "X" falls back to TinaDx, and an unknown head type
        /// gives Dummy.
        /// </summary>
        [Theory]
        [InlineData("FAPMUX", "", LaserSystemType.LocoFapMux)]
        [InlineData("Tina", "A1", LaserSystemType.TinaAx)]
        [InlineData("Tina", "B", LaserSystemType.TinaBx)]
        [InlineData("Tina", "C2", LaserSystemType.TinaCx)]
        [InlineData("Tina", "D", LaserSystemType.TinaDx)]
        [InlineData("Tina", "X", LaserSystemType.TinaDx)]
        [InlineData("TTL", "", LaserSystemType.TinyTinaLoco)]
        [InlineData("TTP", "", LaserSystemType.TinyTinaPoquito)]
        [InlineData("G10", "", LaserSystemType.G10Ax)]
        [InlineData("G532", "", LaserSystemType.VerdinoDx)]
        [InlineData("MiniX", "640", LaserSystemType.MiniX640)]
        [InlineData("MiniX", "A", LaserSystemType.MiniXAx)]
        [InlineData("Mini00", "", LaserSystemType.Mini00)]
        [InlineData("Unknown", "A", LaserSystemType.Dummy)]
        public void DetectsTheLaserFromItsHeadEeprom(string headType, string boardRev, LaserSystemType expected)
        {
            // The facade writes the head type and board revision that the factory reads when no
            // type is passed.
            var blank = new DummyFacade(h, I2cBridges.Bridge.Ftdi);
            blank.SetHeadType(headType);
            blank.SetHeadBoardRevision(boardRev);

            ILaserFacade laser = LaserFactory.CreateFacade(h, I2cBridges.Bridge.Ftdi);
            Assert.Equal(expected, laser.LaserSystemType);
        }

        /// <summary>
        /// flags lists, space-separated, every Is property expected to be true for that type.
        /// </summary>
        [Theory]
        [InlineData(LaserSystemType.Dummy, "Dummy")]
        [InlineData(LaserSystemType.G10Ax, "G10 Visible")]
        [InlineData(LaserSystemType.Loco, "")]
        [InlineData(LaserSystemType.LocoFapMux, "")]
        [InlineData(LaserSystemType.Mini00, "")]
        [InlineData(LaserSystemType.MiniX640, "")]
        [InlineData(LaserSystemType.MiniXAx, "")]
        [InlineData(LaserSystemType.PoquitoMain, "")]
        [InlineData(LaserSystemType.PoquitoMezzanine, "")]
        [InlineData(LaserSystemType.TinaAx, "TinaAx Tina UV")]
        [InlineData(LaserSystemType.TinaBx, "TinaBx Tina UV")]
        [InlineData(LaserSystemType.TinaCx, "TinaCx Tina UV")]
        [InlineData(LaserSystemType.TinaDx, "TinaDx Tina UV")]
        [InlineData(LaserSystemType.TinyTinaLoco, "TinyTina Tina Stm32 UV")]
        [InlineData(LaserSystemType.TinyTinaPoquito, "TinyTina Tina Stm32 UV")]
        [InlineData(LaserSystemType.VerdinoDx, "VerdinoDx Verdino Visible")]
        public void CreatesTheFacadeOfEachType(LaserSystemType type, string flags)
        {
            ILaserFacade f = LaserFactory.CreateFacade(h, I2cBridges.Bridge.Ftdi, type);
            Assert.Equal(type, f.LaserSystemType);
            var set = new[]
            {
                ("Dummy", f.IsDummy), ("TinaAx", f.IsTinaAx), ("TinaBx", f.IsTinaBx), ("TinaCx", f.IsTinaCx),
                ("TinaDx", f.IsTinaDx), ("VerdinoDx", f.IsVerdinoDx), ("G10", f.IsG10), ("TinyTina", f.IsTinyTina),
                ("Tina", f.IsTina), ("Verdino", f.IsVerdino), ("Stm32", f.IsStm32), ("Visible", f.IsVisible), ("UV", f.IsUV)
            }.Where(x => x.Item2).Select(x => x.Item1);
            // Both sides are sorted, so order does not matter. For an empty flags string the split
            // gives one empty entry, which the filter drops, so no property may be true.
            Assert.Equal(flags.Split(' ').Where(s => s != "").OrderBy(s => s), set.OrderBy(s => s));
        }

        [Theory]
        [InlineData(LaserSystemType.None)]
        [InlineData(LaserSystemType.G18)]
        [InlineData(LaserSystemType.MicroX)]
        public void AsciiTypesHaveNoI2cFacade(LaserSystemType type)
        {
            Assert.Null(LaserFactory.CreateFacade(h, I2cBridges.Bridge.Ftdi, type));
        }

        /// <summary>
        /// sections lists the expected headers in order, and gpioElements is the number of elements
        /// under the GPIO header.
        /// </summary>
        [Theory]
        [InlineData(LaserSystemType.Dummy, "HEAD DATA", 0)]
        [InlineData(LaserSystemType.Loco, "CONTROLLER EEPROM|MAIN TEMPERATURE|LDD|ADC|GPIO", 18)]
        [InlineData(LaserSystemType.TinaAx, "CONTROLLER EEPROM|HEAD DATA|HOUR METER|MAIN TEMPERATURE|OPTICS TEMPERATURE|LDD|ADC|GPIO|TINA HEAD EEPROM", 19)]
        [InlineData(LaserSystemType.PoquitoMain, "CONTROLLER EEPROM|HEAD DATA|HOUR METER|LDD|ADC|GPIO|MINI-X HEAD EEPROM", 11)]
        public void ElementListHoldsEverySubsystemsElements(LaserSystemType type, string sections, int gpioElements)
        {
            // The cast to I2cFacade reaches LaserSystem. CreateElementList builds the list before
            // ElementList is read.
            var system = ((I2cFacade)LaserFactory.CreateFacade(h, I2cBridges.Bridge.Ftdi, type)).LaserSystem;
            system.CreateElementList();
            var list = system.ElementList;

            // Section headers are the elements whose Description starts with "*", with stars and
            // spaces trimmed.
            var headers = list.Where(e => e.Description.StartsWith("*")).Select(e => e.Description.Trim('*', ' '));
            Assert.Equal(sections.Split('|'), headers);
            // The GPIO elements run from just after the GPIO header up to the next header. With no
            // GPIO header, as for Dummy, SkipWhile consumes everything and the count is 0.
            var gpio = list.SkipWhile(e => e.Description != "********** GPIO **********").Skip(1)
                .TakeWhile(e => !e.Description.StartsWith("*")).ToList();
            Assert.Equal(gpioElements, gpio.Count);
            if (gpioElements > 0)
            {
                // When Gpio0 is null, Gpio4 is checked instead, and the cast to object gives ?? a
                // common type.
                Assert.Contains(system.Gpio.Gpio0 ?? (object)system.Gpio.Gpio4, gpio);
                Assert.Contains(system.Gpio.SystemFault, gpio);
            }
        }
    }
}
