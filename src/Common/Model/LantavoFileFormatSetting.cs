namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Reader settings for vector file formats.
    /// </summary>
    public class LantavoFileFormatSetting
    {
        /// <summary>
        /// Gets or sets the minimum DWF line weight.
        /// </summary>
        public int DwfMinimumLineWeight { get; set; }

        /// <summary>
        /// Gets or sets the minimum HPGL line width.
        /// </summary>
        public double HpglMinimumLineWidth { get; set; }

        /// <summary>
        /// Gets or sets the HPGL halftone percentage filled as solid.
        /// </summary>
        public double HpglMinimumGrayscale { get; set; }

        /// <summary>
        /// Gets or sets the HPGL line width below which lines are dithered.
        /// </summary>
        public double HpglMinimumDitheredLineWidth { get; set; }
    }
}
