/*
 * Lists descreening modes for each colour space (CMYK, RGB and Lab), with steered, soft-mask and
 * snap-to-grey variants.
 */
namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Descreening mode of the sharp/smooth filter.
    /// </summary>
    public enum LantavoDescreenMode
    {
        /// <summary>
        /// Values are numbered from zero in declaration order.
        /// </summary>
        CmykLSteered,
        CmykLSoftMaskSteered,
        CmykLSoftMask,
        CmykLSnapToGrey,
        CmykLSnapToSolidGrey,
        RgbLSteered,
        RgbLSoftMask,
        RgbLSnapToGrey,
        RgbLSnapToSolidGrey,
        LabLSteered,
        LabLSoftMask,
        LabLSnapToGrey,
        LabLSnapToSolidGrey
    }
}
