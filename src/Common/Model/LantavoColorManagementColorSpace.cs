namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Colour space that colour management converts to.
    /// </summary>
    public enum LantavoColorManagementColorSpace
    {
        Rgb,
        Cmyk,
        CmykGcr,
        Lab,
        /// <summary>
        /// The RGB colour space under the name the command parameters use.
        /// </summary>
        ColorSpaceRgb = Rgb
    }
}
