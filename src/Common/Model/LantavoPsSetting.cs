namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Reader settings for PostScript and PDF files.
    /// </summary>
    public class LantavoPsSetting
    {
        /// <summary>
        /// Gets a value indicating whether the engine suppresses delayed binding of PostScript operators.
        /// </summary>
        public static bool SuppressDelayBind { get; } = false;

        /// <summary>
        /// Gets the engine's method for enforcing the minimum line width.
        /// </summary>
        public static int MinimumLineWidthMode { get; } = 0;

        /// <summary>
        /// Gets the anti-aliasing of text.
        /// </summary>
        public static LantavoPostscriptAntiAliasingMode TextAlphaBits { get; } = LantavoPostscriptAntiAliasingMode.Quick;

        /// <summary>
        /// Gets the anti-aliasing of graphics.
        /// </summary>
        public static LantavoPostscriptAntiAliasingMode GraphicsAlphaBits { get; } = LantavoPostscriptAntiAliasingMode.Quick;

        /// <summary>
        /// Gets a value indicating whether graphics are aligned to pixels.
        /// </summary>
        public static bool AlignToPixels { get; } = false;

        /// <summary>
        /// Gets or sets the smallest feature kept when black-and-white output is enhanced.
        /// </summary>
        public LantavoPostscriptMinFeatureSize MinFeatureSize { get; set; }

        /// <summary>
        /// Gets or sets the dot form of black-and-white output.
        /// </summary>
        public LantavoPostscriptDitherModeEx DitherMode { get; set; }

        /// <summary>
        /// Gets or sets the screen frequency in lines per inch; 0 leaves the engine default.
        /// </summary>
        public double ScreenFrequency { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether transparency is applied.
        /// </summary>
        public bool ApplyTransparency { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether images are not interpolated.
        /// </summary>
        public bool NoInterpolation { get; set; }

        /// <summary>
        /// Gets or sets the minimum line width.
        /// </summary>
        public LantavoPostscriptMinLineWidth MinLineWidth { get; set; }
    }
}
