namespace De.Lantavo.Common.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Colour exchange filter.
    /// </summary>
    public class LantavoFilterColorExchange
    {
        /// <summary>
        /// Gets or sets a value indicating whether the filter is used.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the exchanges.
        /// </summary>
        public List<LantavoColorExchange> ColorExchanges { get; set; } = new List<LantavoColorExchange>();
    }
}
