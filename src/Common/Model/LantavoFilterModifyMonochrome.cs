namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Clean-up of black-and-white images.
    /// </summary>
    public class LantavoFilterModifyMonochrome
    {
        /// <summary>
        /// Gets or sets the despeckle setting.
        /// </summary>
        public LantavoDespeckleSetting Despeckle { get; set; } = new LantavoDespeckleSetting();

        /// <summary>
        /// Gets or sets the hole filling setting.
        /// </summary>
        public LantavoDespeckleSetting HoleFilling { get; set; } = new LantavoDespeckleSetting();

        /// <summary>
        /// Gets or sets a value indicating whether the image is inverted.
        /// </summary>
        public bool Invert { get; set; }
    }
}
