namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Border widths in millimetre.
    /// </summary>
    public class LantavoMillimeterBorder
    {
        /// <summary>
        /// Gets or sets the top border.
        /// </summary>
        public double Top { get; set; }

        /// <summary>
        /// Gets or sets the left border.
        /// </summary>
        public double Left { get; set; }

        /// <summary>
        /// Gets or sets the bottom border.
        /// </summary>
        public double Bottom { get; set; }

        /// <summary>
        /// Gets or sets the right border.
        /// </summary>
        public double Right { get; set; }
    }
}
