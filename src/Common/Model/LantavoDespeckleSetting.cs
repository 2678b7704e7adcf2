namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Despeckle or hole filling of black-and-white images.
    /// </summary>
    public class LantavoDespeckleSetting
    {
        /// <summary>
        /// Gets or sets a value indicating whether the filter is used.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all eight neighbours count.
        /// </summary>
        public bool AllPixelNeighbors { get; set; }

        /// <summary>
        /// Gets or sets the filter size.
        /// </summary>
        public double FilterSize { get; set; }

        /// <summary>
        /// Gets or sets the area size.
        /// </summary>
        public double RelativeAreaSize { get; set; }
    }
}
