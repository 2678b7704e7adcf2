namespace De.Lantavo.Common
{
    using System;

    /// <summary>
    /// Unit conversions of job definitions.
    /// </summary>
    public static class LantavoJobDefinitionExtensions
    {
        /// <summary>
        /// Converts millimetre to whole pixels at a resolution, rounded to the nearest pixel.
        /// </summary>
        /// <param name="millimeter">Length in millimetre.</param>
        /// <param name="dpi">Resolution in dots per inch.</param>
        /// <returns>Length in pixels.</returns>
        public static long FromMillimeterToPixel(double millimeter, double dpi)
        {
            return (long)Math.Round(millimeter / 25.4 * dpi);
        }
    }
}
