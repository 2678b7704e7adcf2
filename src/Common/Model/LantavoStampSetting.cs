namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// A text and image stamp placed on a page.
    /// </summary>
    public class LantavoStampSetting
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoStampSetting"/> class.
        /// </summary>
        public LantavoStampSetting()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoStampSetting"/> class with the properties of another.
        /// </summary>
        /// <param name="other">The setting to copy.</param>
        public LantavoStampSetting(LantavoStampSetting other)
        {
            this.TextContent = other.TextContent;
            this.TextFontFamily = other.TextFontFamily;
            this.TextFontHeight = other.TextFontHeight;
            this.TextFontIsBold = other.TextFontIsBold;
            this.TextFontIsItalic = other.TextFontIsItalic;
            this.TextFontIsUnderline = other.TextFontIsUnderline;
            this.TextFontColor = other.TextFontColor;
            this.ImagePath = other.ImagePath;
            this.ImageWidth = other.ImageWidth;
            this.ImageHeight = other.ImageHeight;
            this.TextImagePlacement = other.TextImagePlacement;
            this.TextImageHorizontalSpacing = other.TextImageHorizontalSpacing;
            this.TextImageVerticalSpacing = other.TextImageVerticalSpacing;
            this.Anchor = other.Anchor;
            this.Border = other.Border;
            this.Angle = other.Angle;
            this.Opacity = other.Opacity;
            this.MergingMethod = other.MergingMethod;
            this.ScaleWithImage = other.ScaleWithImage;
            this.ScalePositionWithImage = other.ScalePositionWithImage;
        }

        /// <summary>
        /// Gets or sets the text; empty for a stamp with only an image.
        /// </summary>
        public string TextContent { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the font family; blank uses the engine's font.
        /// </summary>
        public string TextFontFamily { get; set; }

        /// <summary>
        /// Gets or sets the text height in millimetre.
        /// </summary>
        public double TextFontHeight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the text is bold.
        /// </summary>
        public bool TextFontIsBold { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the text is italic.
        /// </summary>
        public bool TextFontIsItalic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the text is underlined.
        /// </summary>
        public bool TextFontIsUnderline { get; set; }

        /// <summary>
        /// Gets or sets the RGB text colour.
        /// </summary>
        public LantavoColorQuad TextFontColor { get; set; } = new LantavoColorQuad(0, 0, 0);

        /// <summary>
        /// Gets or sets the image path, which a stamp preset provider may resolve.
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// Gets or sets the image width in millimetre.
        /// </summary>
        public double ImageWidth { get; set; }

        /// <summary>
        /// Gets or sets the image height in millimetre.
        /// </summary>
        public double ImageHeight { get; set; }

        /// <summary>
        /// Gets or sets where the image sits relative to the text.
        /// </summary>
        public LantavoTextImagePlacement TextImagePlacement { get; set; }

        /// <summary>
        /// Gets or sets the horizontal gap between text and image in millimetre.
        /// </summary>
        public double TextImageHorizontalSpacing { get; set; }

        /// <summary>
        /// Gets or sets the vertical gap between text and image in millimetre.
        /// </summary>
        public double TextImageVerticalSpacing { get; set; }

        /// <summary>
        /// Gets or sets the anchor on the unrotated page.
        /// </summary>
        public LantavoAnchorPage Anchor { get; set; }

        /// <summary>
        /// Gets or sets the distance from the page edges in millimetre.
        /// </summary>
        public LantavoMillimeterBorder Border { get; set; } = new LantavoMillimeterBorder();

        /// <summary>
        /// Gets or sets the angle in degrees.
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Gets or sets the opacity from 0 to 1.
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        /// Gets or sets how the stamp is merged into the page.
        /// </summary>
        public LantavoStampMergingMethod MergingMethod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether text, image and spacing scale with the image.
        /// </summary>
        public bool ScaleWithImage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the border scales with the image.
        /// </summary>
        public bool ScalePositionWithImage { get; set; }
    }
}
