namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Gamma, brightness, contrast and saturation adjustment.
    /// </summary>
    public class LantavoFilterGammaAdjust
    {
        /// <summary>
        /// Gets or sets the gamma of each channel; 1 is neutral.
        /// </summary>
        public LantavoColorQuad Gamma { get; set; } = new LantavoColorQuad(1, 1, 1);

        /// <summary>
        /// Gets or sets a value indicating whether the gamma applies to CMY.
        /// </summary>
        public bool GammaIsCmy { get; set; }

        /// <summary>
        /// Gets or sets the brightness.
        /// </summary>
        public double Brightness { get; set; }

        /// <summary>
        /// Gets or sets the green-red gamma.
        /// </summary>
        public double GammaGreenRed { get; set; }

        /// <summary>
        /// Gets or sets the blue-yellow gamma.
        /// </summary>
        public double GammaBlueYellow { get; set; }

        /// <summary>
        /// Gets or sets the contrast index.
        /// </summary>
        public double Contrast { get; set; }

        /// <summary>
        /// Gets or sets the saturation gammas.
        /// </summary>
        public LantavoSaturation Saturation { get; set; } = new LantavoSaturation();
    }
}
