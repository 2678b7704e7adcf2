/*
 * Checks the black/white print pattern that LantavoPrintPatternGenerator builds from a lightness
 * factor, both as eight bytes and as text. A factor of 0 gives every byte 0xFF, and 1 gives every
 * byte 0x00.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System;

    using Xunit;

    public class PrintPatternGeneratorTests
    {
        [Theory]
        [InlineData(0.0, new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF })]
        [InlineData(0.5, new byte[] { 0x55, 0xAA, 0x55, 0xAA, 0x55, 0xAA, 0x55, 0xAA })]
        [InlineData(1.0, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 })]
        public void PatternPrintsTheCellsAtOrAboveTheLevel(double lightnessFactor, byte[] expected)
        {
            Assert.Equal(expected, new LantavoPrintPatternGenerator().GetPrintBWPattern(lightnessFactor));
        }

        /// <summary>
        /// The string form writes each byte as two upper-case hex digits and joins the eight with
        /// underscores.
        /// </summary>
        [Fact]
        public void PatternAsStringJoinsHexBytesWithUnderscores()
        {
            // Level 16: the even cells of the rows 0, 2, 4, 6 lie below it, all cells of the odd rows above.
            Assert.Equal("55_FF_55_FF_55_FF_55_FF", new LantavoPrintPatternGenerator().GetPrintBWPatternAsString(0.25));
        }

        [Theory]
        [InlineData(-0.1)]
        [InlineData(1.1)]
        public void FactorOutsideZeroToOneThrows(double lightnessFactor)
        {
            // Factors just outside 0 to 1 are rejected with an ArgumentException that names
            // lightnessFactor. The bounds 0 and 1 are accepted, as the first test shows.
            var exception = Assert.Throws<ArgumentException>(() => new LantavoPrintPatternGenerator().GetPrintBWPattern(lightnessFactor));
            Assert.Equal("lightnessFactor", exception.ParamName);
        }
    }
}
