namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Border widths in pixels.
    /// </summary>
    public class LantavoPixelBorder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelBorder"/> class.
        /// </summary>
        /// <param name="top">Top border.</param>
        /// <param name="left">Left border.</param>
        /// <param name="bottom">Bottom border.</param>
        /// <param name="right">Right border.</param>
        public LantavoPixelBorder(long top, long left, long bottom, long right)
        {
            this.Top = top;
            this.Left = left;
            this.Bottom = bottom;
            this.Right = right;
        }

        /// <summary>
        /// Gets the top border.
        /// </summary>
        public long Top { get; private set; }

        /// <summary>
        /// Gets the left border.
        /// </summary>
        public long Left { get; private set; }

        /// <summary>
        /// Gets the bottom border.
        /// </summary>
        public long Bottom { get; private set; }

        /// <summary>
        /// Gets the right border.
        /// </summary>
        public long Right { get; private set; }
    }
}
