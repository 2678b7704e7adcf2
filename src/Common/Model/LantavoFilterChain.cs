namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The filters applied to an image, in the order the engine runs them.
    /// </summary>
    public class LantavoFilterChain
    {
        /// <summary>
        /// Gets or sets the black and white point.
        /// </summary>
        public LantavoFilterBlackWhitePoint BlackWhitePoint { get; set; } = new LantavoFilterBlackWhitePoint();

        /// <summary>
        /// Gets or sets the grey correction.
        /// </summary>
        public LantavoFilterGreyCorrection GreyCorrection { get; set; } = new LantavoFilterGreyCorrection();

        /// <summary>
        /// Gets or sets the gamma adjustment.
        /// </summary>
        public LantavoFilterGammaAdjust GammaAdjust { get; set; } = new LantavoFilterGammaAdjust();

        /// <summary>
        /// Gets or sets the snap to grey filter.
        /// </summary>
        public LantavoFilterSnapGrey SnapGrey { get; set; } = new LantavoFilterSnapGrey();

        /// <summary>
        /// Gets or sets the sharp/smooth filter.
        /// </summary>
        public LantavoFilterSharpSmooth SharpSmooth { get; set; } = new LantavoFilterSharpSmooth();

        /// <summary>
        /// Gets or sets the colour exchange.
        /// </summary>
        public LantavoFilterColorExchange ColorExchange { get; set; } = new LantavoFilterColorExchange();

        /// <summary>
        /// Gets or sets the auto threshold.
        /// </summary>
        public LantavoFilterAutoThreshold AutoThreshold { get; set; } = new LantavoFilterAutoThreshold();

        /// <summary>
        /// Gets or sets the snap to black and white filter.
        /// </summary>
        public LantavoFilterSnapBlackWhite SnapBlackWhite { get; set; } = new LantavoFilterSnapBlackWhite();

        /// <summary>
        /// Gets or sets the black-and-white clean-up.
        /// </summary>
        public LantavoFilterModifyMonochrome ModifyMonochrome { get; set; } = new LantavoFilterModifyMonochrome();
    }
}
