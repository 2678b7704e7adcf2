namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Colour depth of rendered output.
    /// </summary>
    public enum LantavoColorMode
    {
        BlackWhite,
        Grayscale,
        FlaggedCmyk,
        Color,
        /// <summary>
        /// True colour, rendered as flagged CMYK.
        /// </summary>
        ColorTrueColor = FlaggedCmyk,
        /// <summary>
        /// Greyscale under the name the previews use.
        /// </summary>
        MonochromeGreyScale = Grayscale,
        /// <summary>
        /// Black and white under the name the previews use.
        /// </summary>
        MonochromeBlackWhite = BlackWhite
    }
}
