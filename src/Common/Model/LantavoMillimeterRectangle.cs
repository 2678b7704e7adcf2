namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Rectangle in millimetre.
    /// </summary>
    public class LantavoMillimeterRectangle
    {
        /// <summary>
        /// Gets or sets the upper left corner.
        /// </summary>
        public LantavoMillimeterPosition Position { get; set; } = new LantavoMillimeterPosition();

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public LantavoMillimeterSize Size { get; set; } = new LantavoMillimeterSize();

        /// <summary>
        /// Gets the area in square millimetre. Zero means the whole page.
        /// </summary>
        public double Area => this.Size.Width * this.Size.Height;
    }
}
