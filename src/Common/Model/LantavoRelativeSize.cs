namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Size relative to a whole, where 1 is the whole.
    /// </summary>
    public class LantavoRelativeSize
    {
        /// <summary>
        /// Gets or sets the relative width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the relative height.
        /// </summary>
        public double Height { get; set; }
    }
}
