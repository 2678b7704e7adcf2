namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Exchange of one Lab colour for another.
    /// </summary>
    public class LantavoColorExchange
    {
        /// <summary>
        /// Gets or sets the colour to replace.
        /// </summary>
        public LantavoLabColor SourceColor { get; set; } = new LantavoLabColor();

        /// <summary>
        /// Gets or sets the replacement colour.
        /// </summary>
        public LantavoLabColor TargetColor { get; set; } = new LantavoLabColor();

        /// <summary>
        /// Gets or sets the colour radius; 0 leaves the engine default.
        /// </summary>
        public double ExchangeRadius { get; set; }
    }
}
