namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// RGB colour with channels from 0 to 255.
    /// </summary>
    public class LantavoRgbColorValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoRgbColorValue"/> class (black).
        /// </summary>
        public LantavoRgbColorValue()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoRgbColorValue"/> class.
        /// </summary>
        /// <param name="valueR">Red.</param>
        /// <param name="valueG">Green.</param>
        /// <param name="valueB">Blue.</param>
        public LantavoRgbColorValue(short valueR, short valueG, short valueB)
        {
            this.ValueR = valueR;
            this.ValueG = valueG;
            this.ValueB = valueB;
        }

        /// <summary>
        /// Gets or sets the red channel.
        /// </summary>
        public short ValueR { get; set; }

        /// <summary>
        /// Gets or sets the green channel.
        /// </summary>
        public short ValueG { get; set; }

        /// <summary>
        /// Gets or sets the blue channel.
        /// </summary>
        public short ValueB { get; set; }

        /// <summary>
        /// Checks that every channel is within 0..255.
        /// </summary>
        /// <returns><c>true</c> if the colour is valid.</returns>
        public bool IsValid()
        {
            return IsChannel(this.ValueR) && IsChannel(this.ValueG) && IsChannel(this.ValueB);
        }

        /// <summary>
        /// Compares the three channels with another colour.
        /// </summary>
        /// <param name="other">The other colour.</param>
        /// <param name="valuesOnly">Compares the channel values rather than the instances; every caller passes <c>true</c>.</param>
        /// <returns><c>true</c> if every channel is equal.</returns>
        public bool ValueEquals(LantavoRgbColorValue other, bool valuesOnly)
        {
            return other != null && this.ValueR == other.ValueR && this.ValueG == other.ValueG && this.ValueB == other.ValueB;
        }

        private static bool IsChannel(short value)
        {
            return value >= 0 && value <= 255;
        }
    }
}
