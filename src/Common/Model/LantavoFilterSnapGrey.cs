namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Snaps low-saturation colours to grey.
    /// </summary>
    public class LantavoFilterSnapGrey
    {
        /// <summary>
        /// Gets or sets the lower input saturation.
        /// </summary>
        public double InputSaturationLow { get; set; }

        /// <summary>
        /// Gets or sets the upper input saturation.
        /// </summary>
        public double InputSaturationHigh { get; set; }

        /// <summary>
        /// Gets or sets the lower output saturation.
        /// </summary>
        public double OutputSaturationLow { get; set; }

        /// <summary>
        /// Gets or sets the upper output saturation.
        /// </summary>
        public double OutputSaturationHigh { get; set; }

        /// <summary>
        /// Gets or sets the maximum output saturation.
        /// </summary>
        public double OutputSaturationMaximum { get; set; }
    }
}
