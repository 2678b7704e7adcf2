namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Saturation gammas of the Lab a and b axes, as indexes; 0 is neutral.
    /// </summary>
    public class LantavoSaturation
    {
        /// <summary>
        /// Gets or sets the gamma index of the a axis, plus side.
        /// </summary>
        public double GammaAPlus { get; set; }

        /// <summary>
        /// Gets or sets the gamma index of the a axis, minus side.
        /// </summary>
        public double GammaAMinus { get; set; }

        /// <summary>
        /// Gets or sets the gamma index of the b axis, plus side.
        /// </summary>
        public double GammaBPlus { get; set; }

        /// <summary>
        /// Gets or sets the gamma index of the b axis, minus side.
        /// </summary>
        public double GammaBMinus { get; set; }
    }
}
