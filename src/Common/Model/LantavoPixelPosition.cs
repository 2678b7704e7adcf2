namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Position in pixels; the origin is the upper left corner.
    /// </summary>
    [Serializable]
    public class LantavoPixelPosition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelPosition"/> class.
        /// </summary>
        /// <param name="left">Distance from the left edge.</param>
        /// <param name="top">Distance from the top edge.</param>
        public LantavoPixelPosition(long left, long top)
        {
            this.Left = left;
            this.Top = top;
        }

        /// <summary>
        /// Gets the distance from the left edge.
        /// </summary>
        public long Left { get; private set; }

        /// <summary>
        /// Gets the distance from the top edge.
        /// </summary>
        public long Top { get; private set; }
    }
}
