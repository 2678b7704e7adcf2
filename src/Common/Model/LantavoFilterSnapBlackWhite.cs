namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Snaps colours near black or white to pure black or white.
    /// </summary>
    public class LantavoFilterSnapBlackWhite
    {
        /// <summary>
        /// Gets or sets the black point.
        /// </summary>
        public LantavoFractionedColor BlackPoint { get; set; } = new LantavoFractionedColor();

        /// <summary>
        /// Gets or sets the white point.
        /// </summary>
        public LantavoFractionedColor WhitePoint { get; set; } = new LantavoFractionedColor();
    }
}
