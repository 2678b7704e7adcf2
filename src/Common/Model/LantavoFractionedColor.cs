namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Colour moved by a percentage towards another colour.
    /// </summary>
    public class LantavoFractionedColor
    {
        /// <summary>
        /// Gets or sets the colour; negative values mean unset.
        /// </summary>
        public LantavoColorQuad Value { get; set; } = new LantavoColorQuad();

        /// <summary>
        /// Gets or sets the percentage from -100 to 100.
        /// </summary>
        public double Fraction { get; set; }
    }
}
