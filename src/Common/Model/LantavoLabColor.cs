namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Lab colour with signed a and b values around 0.
    /// </summary>
    public class LantavoLabColor
    {
        /// <summary>
        /// Gets or sets the lightness.
        /// </summary>
        public short ValueL { get; set; }

        /// <summary>
        /// Gets or sets the signed a value.
        /// </summary>
        public short ValueA { get; set; }

        /// <summary>
        /// Gets or sets the signed b value.
        /// </summary>
        public short ValueB { get; set; }
    }
}
