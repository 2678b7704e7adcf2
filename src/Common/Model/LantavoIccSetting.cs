namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Colour management settings.
    /// </summary>
    public class LantavoIccSetting
    {
        /// <summary>
        /// Gets or sets the id of the CMYK input profile.
        /// </summary>
        public long CmykInputProfileId { get; set; }

        /// <summary>
        /// Gets or sets the id of the RGB input profile.
        /// </summary>
        public long RgbInputProfileId { get; set; }

        /// <summary>
        /// Gets or sets the rendering intent.
        /// </summary>
        public LantavoRenderingIntent RenderingIntent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an embedded RGB profile wins.
        /// </summary>
        public bool RgbUseEmbeddedProfile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an embedded CMYK profile wins.
        /// </summary>
        public bool CmykUseEmbeddedProfile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether device CMYK is left unmanaged.
        /// </summary>
        public bool DisableColorManagementForDeviceCmyk { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the PDF/X-3 output profile is used.
        /// </summary>
        public bool UseX3Profile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether overprint is simulated.
        /// </summary>
        public bool EnableOverprint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether fast colour conversion is used.
        /// </summary>
        public bool UseFastColor { get; set; }
    }
}
