namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Channel space that a filter chain works in.
    /// </summary>
    public enum LantavoFilterChainColorSpace
    {
        Rgb,
        Lab,
        G8,
        G4,
        Cmyk,
        /// <summary>
        /// The colour chain of a preview, which is the RGB chain.
        /// </summary>
        FilterChainRgb = Rgb,
        /// <summary>
        /// The black-and-white mono chain of a preview, which is the 1-bit chain.
        /// </summary>
        FilterChainY = G4,
        /// <summary>
        /// The greyscale mono chain of a preview, which is the 8-bit grey chain.
        /// </summary>
        FilterChainYMaxMin = G8
    }
}
