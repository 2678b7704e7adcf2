namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Sharpen, smooth and descreen filter.
    /// </summary>
    public class LantavoFilterSharpSmooth
    {
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        public LantavoSharpSmoothMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the descreen mode.
        /// </summary>
        public LantavoDescreenMode DescreenMode { get; set; }

        /// <summary>
        /// Gets or sets the RGB clamp mode.
        /// </summary>
        public LantavoClampRgb RgbClampMode { get; set; }

        /// <summary>
        /// Gets or sets the filter radius; 0 selects the newer filters.
        /// </summary>
        public double FilterRadius { get; set; }

        /// <summary>
        /// Gets or sets the fixed sharp value.
        /// </summary>
        public double SharpValue { get; set; }

        /// <summary>
        /// Gets or sets the fixed smooth value.
        /// </summary>
        public double SmoothValue { get; set; }

        /// <summary>
        /// Gets or sets the adaptive sharp level from -100 to 100.
        /// </summary>
        public double AdaptiveSharpLevel { get; set; }

        /// <summary>
        /// Gets or sets the adaptive smooth level from -100 to 100.
        /// </summary>
        public double AdaptiveSmoothLevel { get; set; }

        /// <summary>
        /// Gets or sets the adaptive sharp limit.
        /// </summary>
        public double AdaptiveSharpLimit { get; set; }

        /// <summary>
        /// Gets or sets the adaptive smooth limit.
        /// </summary>
        public double AdaptiveSmoothLimit { get; set; }

        /// <summary>
        /// Gets or sets the transfer factor.
        /// </summary>
        public double TransferFactor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the primal transfer is used.
        /// </summary>
        public bool PrimalTransfer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether only the luminosity is filtered.
        /// </summary>
        public bool LuminosityOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the filter is grey steered.
        /// </summary>
        public bool GreySteered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether simple grey is used.
        /// </summary>
        public bool SimpleGrey { get; set; }
    }
}
