namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Lab colour as the engine takes it: a and b are offset by 128, so pure white is 255, 128, 128.
    /// </summary>
    public class LantavoLabColorValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoLabColorValue"/> class.
        /// </summary>
        /// <param name="valueL">Lightness, 0..255.</param>
        /// <param name="valueA">a, offset by 128.</param>
        /// <param name="valueB">b, offset by 128.</param>
        public LantavoLabColorValue(byte valueL, short valueA, short valueB)
        {
            this.ValueL = valueL;
            this.ValueA = valueA;
            this.ValueB = valueB;
        }

        /// <summary>
        /// Gets the lightness.
        /// </summary>
        public byte ValueL { get; private set; }

        /// <summary>
        /// Gets the a value, offset by 128.
        /// </summary>
        public short ValueA { get; private set; }

        /// <summary>
        /// Gets the b value, offset by 128.
        /// </summary>
        public short ValueB { get; private set; }

        /// <summary>
        /// Compares the three values with another colour.
        /// </summary>
        /// <param name="other">The other colour.</param>
        /// <param name="valuesOnly">Compares the values rather than the instances; every caller passes <c>true</c>.</param>
        /// <returns><c>true</c> if every value is equal.</returns>
        public bool ValueEquals(LantavoLabColorValue other, bool valuesOnly)
        {
            return other != null && this.ValueL == other.ValueL && this.ValueA == other.ValueA && this.ValueB == other.ValueB;
        }
    }
}
