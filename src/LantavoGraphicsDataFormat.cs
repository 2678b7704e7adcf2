namespace De.Lantavo.GraphicsEngine
{
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Graphics data format.
    /// </summary>
    [System.SerializableAttribute]
    public class LantavoGraphicsDataFormat
    {
        /// <summary>
        /// Gets the dimension.
        /// </summary>
        public LantavoPixelSize Size { get; private set; }

        /// <summary>
        /// Gets the resolution.
        /// </summary>
        public LantavoResolution Resolution { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether height is uncertain.
        /// </summary>
        public bool HeightUncertain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether color mode is used.
        /// </summary>
        public bool IsColor { get; set; }

        /// <summary>
        /// Gets or sets the bytes per line.
        /// </summary>
        public uint BytesPerLine { get; set; }

        /// <summary>
        /// Starts with empty size and resolution objects, so that both are non-null after
        /// construction.
        /// </summary>
        public LantavoGraphicsDataFormat()
        {
            this.Size = new LantavoPixelSize();
            this.Resolution = new LantavoResolution();
        }
    }
}
