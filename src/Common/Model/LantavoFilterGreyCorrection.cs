namespace De.Lantavo.Common.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Grey correction table.
    /// </summary>
    public class LantavoFilterGreyCorrection
    {
        /// <summary>
        /// Gets or sets a value indicating whether the filter is used.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the grey values of the table.
        /// </summary>
        public List<LantavoFractionedColor> GreyCorrections { get; set; } = new List<LantavoFractionedColor>();
    }
}
