namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// One object placed on a print.
    /// </summary>
    public class LantavoPrintObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets the details of the file.
        /// </summary>
        public LantavoFileDetail CoreDetail { get; set; }

        /// <summary>
        /// Gets or sets the details of the page.
        /// </summary>
        public LantavoPageDetail PageDetail { get; set; }

        /// <summary>
        /// Gets or sets the file type.
        /// </summary>
        public LantavoFileType FileType { get; set; }

        /// <summary>
        /// Gets or sets the raster image format.
        /// </summary>
        public LantavoImageDataFormat ImageDataFormat { get; set; }

        /// <summary>
        /// Gets or sets the area of the page to print.
        /// </summary>
        public LantavoMillimeterRectangle AreaRectangle { get; set; }

        /// <summary>
        /// Gets or sets the position on the print.
        /// </summary>
        public LantavoMillimeterPosition PrintPosition { get; set; }

        /// <summary>
        /// Gets or sets the print resolution.
        /// </summary>
        public LantavoResolution PrintResolution { get; set; }
    }
}
