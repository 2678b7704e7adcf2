namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Rectangle in pixels.
    /// </summary>
    public class LantavoPixelRectangle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelRectangle"/> class.
        /// </summary>
        /// <param name="position">Upper left corner.</param>
        /// <param name="size">Size.</param>
        public LantavoPixelRectangle(LantavoPixelPosition position, LantavoPixelSize size)
        {
            this.Position = position;
            this.Size = size;
        }

        /// <summary>
        /// Gets the upper left corner.
        /// </summary>
        public LantavoPixelPosition Position { get; private set; }

        /// <summary>
        /// Gets the size.
        /// </summary>
        public LantavoPixelSize Size { get; private set; }
    }
}
