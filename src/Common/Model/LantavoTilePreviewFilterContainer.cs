namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Settings that a tile preview is filtered with.
    /// </summary>
    public class LantavoTilePreviewFilterContainer
    {
        /// <summary>
        /// Gets or sets the scan filter chains.
        /// </summary>
        public LantavoScanQualitySetting ScanQualitySetting { get; set; }

        /// <summary>
        /// Gets or sets the colour mode of the preview.
        /// </summary>
        public LantavoColorMode ColorMode { get; set; }

        /// <summary>
        /// Gets or sets the print quality setting.
        /// </summary>
        public LantavoPrintQualitySetting PrintQualitySetting { get; set; }

        /// <summary>
        /// Gets or sets the stamp.
        /// </summary>
        public LantavoStampSetting StampSetting { get; set; }

        /// <summary>
        /// Gets or sets the panel area.
        /// </summary>
        public LantavoMillimeterRectangle PanelRectangle { get; set; }

        /// <summary>
        /// Gets or sets the scale factor.
        /// </summary>
        public double Scaling { get; set; }

        /// <summary>
        /// Gets or sets the scanner colour profile.
        /// </summary>
        public string ScannerIcc { get; set; }
    }
}
