namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Adaptive threshold of greyscale images.
    /// </summary>
    public class LantavoFilterAutoThreshold
    {
        /// <summary>
        /// Gets or sets a value indicating whether the filter is used.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the radius is in pixels rather than millimetre.
        /// </summary>
        public bool RadiusIsPixel { get; set; }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Gets or sets the contrast factor.
        /// </summary>
        public double DifferenceFactor { get; set; }

        /// <summary>
        /// Gets or sets the black chop value.
        /// </summary>
        public int ChopBlack { get; set; }

        /// <summary>
        /// Gets or sets the white chop value.
        /// </summary>
        public int ChopWhite { get; set; }

        /// <summary>
        /// Gets or sets the maximum black value.
        /// </summary>
        public int MaximumBlack { get; set; }

        /// <summary>
        /// Gets or sets the minimum white value.
        /// </summary>
        public int MinimumWhite { get; set; }

        /// <summary>
        /// Gets or sets the threshold offset.
        /// </summary>
        public int Offset { get; set; }
    }
}
