namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Resolution in dots per inch.
    /// </summary>
    [Serializable]
    public class LantavoResolution
    {
        /// <summary>
        /// Gets or sets the horizontal resolution.
        /// </summary>
        public double HorizontalDpi { get; set; }

        /// <summary>
        /// Gets or sets the vertical resolution.
        /// </summary>
        public double VerticalDpi { get; set; }
    }
}
