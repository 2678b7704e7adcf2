namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Black and white point of a filter chain.
    /// </summary>
    public class LantavoFilterBlackWhitePoint
    {
        /// <summary>
        /// Gets or sets the black point.
        /// </summary>
        public LantavoFractionedColor BlackPoint { get; set; } = new LantavoFractionedColor();

        /// <summary>
        /// Gets or sets the white point.
        /// </summary>
        public LantavoFractionedColor WhitePoint { get; set; } = new LantavoFractionedColor();

        /// <summary>
        /// Gets or sets a value indicating whether saturation is kept.
        /// </summary>
        public bool KeepSaturation { get; set; }
    }
}
