/*
 * Tests the stamping setup the converter builds for a stamp label and for the fixed evaluation
 * stamp. A helper fixes a 420 × 297 mm panel, a 0.5 factor and flagged CMYK, so each theory row
 * varies only the anchor, the page rotation and the placement correction, checked against
 * Samples.StampLabel. Other tests spell out a full label, check how text, image and empty results
 * are handled, and set the static MaximumTextRenderSize. That static value is why these classes
 * share one collection and restore the old value afterwards.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System.IO;

    using De.Lantavo.Common.Model;

    using Xunit;

    /// <summary>
    /// The stamp label carries the static MaximumTextRenderSize, so every class writing labels shares this collection.
    /// </summary>
    [CollectionDefinition(Name)]
    public class StaticTextRenderSizeCollection
    {
        /// <summary>
        /// The collection name that every class touching MaximumTextRenderSize must use in its
        /// Collection attribute, so those classes do not run at the same time.
        /// </summary>
        public const string Name = "Static MaximumTextRenderSize";
    }

    [Collection(StaticTextRenderSizeCollection.Name)]
    public class StampingSetupTests
    {
        private static readonly LantavoMillimeterRectangle Panel = Samples.Rectangle(0, 0, 420, 297);

        /// <summary>
        /// Passes the corrections as a relative size; zero on both leaves the anchor placement as
        /// it is.
        /// </summary>
        private static string Stamping(LantavoStampSetting stamp, LantavoRotation rotation, double correctionWidth = 0, double correctionHeight = 0)
        {
            return LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupStamping(
                stamp, Panel, 0.5, rotation, LantavoColorMode.FlaggedCmyk,
                new LantavoRelativeSize { Width = correctionWidth, Height = correctionHeight });
        }

        // The anchor and the borders (top 1, left 2, bottom 3, right 4) turn with the page; the stamp
        // angle 30 plus the page angle is sent negated.
        [Theory]
        [InlineData(LantavoAnchorPage.TopLeft, LantavoRotation.Rotation90, 0, 0, "/x=0 /y=0", "330", "/l=2 /t=1 /r=4 /b=3")]
        [InlineData(LantavoAnchorPage.TopLeft, LantavoRotation.Rotation180, 0, 0, "/x=1 /y=0", "240", "/l=3 /t=2 /r=1 /b=4")]
        [InlineData(LantavoAnchorPage.BottomRight, LantavoRotation.Rotation270, 0, 0, "/x=0 /y=0", "150", "/l=4 /t=3 /r=2 /b=1")]
        [InlineData(LantavoAnchorPage.MiddleLeft, LantavoRotation.Rotation360, 0, 0, "/x=0.5 /y=1", "60", "/l=1 /t=4 /r=3 /b=2")]
        [InlineData(LantavoAnchorPage.MiddleRight, LantavoRotation.Rotation90, 0, 0, "/x=1 /y=0.5", "330", "/l=2 /t=1 /r=4 /b=3")]
        [InlineData(LantavoAnchorPage.BottomRight, LantavoRotation.Rotation90, 0.25, 0.5, "/x=0.75 /y=0.5", "330", "/l=2 /t=1 /r=4 /b=3")]
        public void AnchorAndRotationPlaceTheLabel(
            LantavoAnchorPage anchor, LantavoRotation rotation, double correctionWidth, double correctionHeight, string placement, string angle, string border)
        {
            // Corrections are taken off the placement: the BottomRight row at Rotation90 gives x 1
            // − 0.25 = 0.75 and y 1 − 0.5 = 0.5. Each rotation step adds 90 to the angle sum, so
            // Rotation90 gives −30, written as 330, and Rotation180 gives −120, written as 240.
            Assert.Equal(
                Samples.StampLabel(placement, angle, border),
                Stamping(Samples.Stamp(anchor), rotation, correctionWidth, correctionHeight));
        }

        [Fact]
        public void BlackWhiteShadesHalfOpacityAndKeepsAnExistingImage()
        {
            // An existing file is created so the expected /n_image entry can name it; finally
            // removes it even when the assertion fails.
            var image = Path.GetTempFileName();
            try
            {
                // The tab in the text becomes a blank, the blank font family an empty /font and
                // italic style 2; black-and-white mode turns on shading, opacity 0.5 becomes
                // /alpha and MergeTransparent the store method.
                var stamp = new LantavoStampSetting
                {
                    TextContent = "Top\tSecret",
                    TextFontFamily = " ",
                    TextFontHeight = 8,
                    TextFontIsItalic = true,
                    ImagePath = image,
                    ImageWidth = 4,
                    ImageHeight = 6,
                    TextImagePlacement = LantavoTextImagePlacement.ImageCenteredOverText,
                    TextImageHorizontalSpacing = 3,
                    TextImageVerticalSpacing = 2,
                    Anchor = LantavoAnchorPage.BottomLeft,
                    Border = new LantavoMillimeterBorder { Top = 1, Left = 2, Bottom = 3, Right = 4 },
                    Opacity = 0.5,
                    MergingMethod = LantavoStampMergingMethod.MergeTransparent,
                    ScalePositionWithImage = true,
                };

                // The expected borders are double the stamp's 1, 2, 3 and 4, while spacing, image
                // size and text height pass through unchanged; BottomLeft at Rotation90 sits at x
                // 0, y 1.
                Assert.Equal(
                    "/ng_label=(/text=\"Top Secret\" /text_auto_cut /text_opt=(/line_break=1 /max_text_len=100 /use_char_height /render_size_limit=100 " +
                    "/style=2 /font= /color=(/r=0 /g=0 /b=0) /shade=Y /shade_pattern=$55_AA_55_AA_55_AA_55_AA) /angle=0 /rotate_opt=smooth=Y " +
                    "/rotate_transparent=Y /text_ofs_x_mm=3 /text_ofs_y_mm=2 /image_rel_to_text=(/x=center /y=center) /n_image=" + image +
                    " /image_width_mm=4 /image_height_mm=6 /image_anisotropic=Y /text_height_mm=8 /lbl_border_mm=(/all=0.4) " +
                    "/rel_placement=(/x=0 /y=1) /border_mm=(/l=4 /t=2 /r=8 /b=6) /compose_entry_opt=(/method=store) /alpha=0.5)\n",
                    LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupStamping(
                        stamp, Panel, 2, LantavoRotation.Rotation90, LantavoColorMode.BlackWhite, new LantavoRelativeSize()));
            }
            finally
            {
                File.Delete(image);
            }
        }

        [Fact]
        public void ImageOnlyStampWithNullTextKeepsTheImage()
        {
            var image = Path.GetTempFileName();
            try
            {
                // The sample's text is cleared so that only the image remains.
                var stamp = Samples.Stamp(LantavoAnchorPage.TopLeft);
                stamp.TextContent = null;
                stamp.ImagePath = image;

                var setup = Stamping(stamp, LantavoRotation.Rotation90);

                // Null text is written as an empty /text rather than a quoted string, and the
                // image entry still follows.
                Assert.StartsWith("/ng_label=(/text= /text_auto_cut ", setup);
                Assert.Contains(" /n_image=" + image + " ", setup);
            }
            finally
            {
                File.Delete(image);
            }
        }

        [Fact]
        public void PlacementPushedOutOfThePageGivesNoStamp()
        {
            // TopLeft at Rotation90 sits at x 0, so a width correction of 0.1 would move it below
            // 0, and the whole setup is then the empty string.
            Assert.Equal(string.Empty, Stamping(Samples.Stamp(LantavoAnchorPage.TopLeft), LantavoRotation.Rotation90, 0.1));
        }

        [Theory]
        [InlineData(50, 100)]
        [InlineData(250, 250)]
        public void MaximumTextRenderSizeHasAFloorOf100(int value, int expected)
        {
            // The property is static and shared across tests, so the old value is saved here and
            // restored in finally.
            var old = LantavoGraphicsEngineParameterConverter.MaximumTextRenderSize;
            try
            {
                LantavoGraphicsEngineParameterConverter.MaximumTextRenderSize = value;

                // Reading the value back shows the setter clamps: 50 is raised to 100, while 250
                // is kept.
                Assert.Equal(expected, LantavoGraphicsEngineParameterConverter.MaximumTextRenderSize);
                // The clamped value is also what appears as /render_size_limit in the label.
                Assert.Equal(
                    Samples.StampLabel("/x=0 /y=0", "330", "/l=2 /t=1 /r=4 /b=3", renderSizeLimit: expected),
                    Stamping(Samples.Stamp(LantavoAnchorPage.TopLeft), LantavoRotation.Rotation90));
            }
            finally
            {
                LantavoGraphicsEngineParameterConverter.MaximumTextRenderSize = old;
            }
        }

        [Fact]
        public void EvaluationStampIsAThirdOfTheResolution()
        {
            // For a resolution of 300 the /size is 100, a third of it.
            Assert.Equal(
                "/stamp=(/angle=45 /text=\"Feature not licensed\" /size=100 /rel_distance=0.3 /xalign=center) ",
                LantavoGraphicsEngineParameterConverter.GetEvaluationStampGraphicsEngineSetup(300));
        }
    }
}
