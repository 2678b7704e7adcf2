namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Position in millimetre; the origin is the upper left corner.
    /// </summary>
    public class LantavoMillimeterPosition
    {
        /// <summary>
        /// Gets or sets the distance from the left edge.
        /// </summary>
        public double Left { get; set; }

        /// <summary>
        /// Gets or sets the distance from the top edge.
        /// </summary>
        public double Top { get; set; }
    }
}
