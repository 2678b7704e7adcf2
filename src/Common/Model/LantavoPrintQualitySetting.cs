namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Colour mode and filter chains of a print.
    /// </summary>
    public class LantavoPrintQualitySetting
    {
        /// <summary>
        /// Gets or sets the colour mode.
        /// </summary>
        public LantavoColorMode ColorMode { get; set; }

        /// <summary>
        /// Gets or sets the colour space of colour output.
        /// </summary>
        public LantavoColorManagementColorSpace ColorManagementColorSpace { get; set; }

        /// <summary>
        /// Gets or sets the chain for black-and-white output.
        /// </summary>
        public LantavoFilterChain FilterChainBlack { get; set; }

        /// <summary>
        /// Gets or sets the chain for greyscale output.
        /// </summary>
        public LantavoFilterChain FilterChainGray { get; set; }

        /// <summary>
        /// Gets or sets the chain for CMYK output.
        /// </summary>
        public LantavoFilterChain FilterChainCmyk { get; set; }

        /// <summary>
        /// Gets or sets the chain for RGB output.
        /// </summary>
        public LantavoFilterChain FilterChainRgb { get; set; }

        /// <summary>
        /// Gets or sets the chain for Lab output.
        /// </summary>
        public LantavoFilterChain FilterChainLab { get; set; }
    }
}
