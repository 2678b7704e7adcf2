namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Pen of an HPGL plot.
    /// </summary>
    public class LantavoHpglPen
    {
        /// <summary>
        /// Gets or sets the pen number.
        /// </summary>
        public int PenNumber { get; set; }

        /// <summary>
        /// Gets or sets the pen width in millimetre.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the pen colour.
        /// </summary>
        public LantavoRgbColorValue Color { get; set; } = new LantavoRgbColorValue();
    }
}
