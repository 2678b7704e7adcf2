namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Size in millimetre.
    /// </summary>
    public class LantavoMillimeterSize
    {
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }
    }
}
