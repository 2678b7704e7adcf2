/*
 * Checks LantavoGffCommandParameterPreviewTiles.CreateGffString, which joins the scan filter chain
 * for the colour mode, the given ICC text, the print-quality step, the stamp label and the scanner
 * ICC into one setup string. One container builder fixes an empty colour chain, the shared
 * monochrome chain, an A3-sized panel, scaling 0.5 and a scanner profile, so the tests vary only
 * the colour mode, print quality and stamp. The colour test resolves the stamp image through a
 * preset provider and a temporary file, and a null container gives an empty string.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System.IO;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    using Xunit;

    /// <summary>
    /// Puts this class in a named xUnit collection, so its tests do not run in parallel with other
    /// classes in that collection.
    /// </summary>
    [Collection(StaticTextRenderSizeCollection.Name)]
    public class TilePreviewFilterTests
    {
        /// <summary>
        /// This line comes last, and only the colour preview writes it.
        /// </summary>
        private const string ScannerIccLine = "/icc=(/icc_rgb=scanner.icc /icc_out=sRGB_IEC61966-2-1_noBPC.icc /output=rgb) \n";

        /// <summary>
        /// Scaling 0.5 is the scale that the StampLabel expectations are built for.
        /// </summary>
        private static LantavoTilePreviewFilterContainer Container(LantavoColorMode colorMode, LantavoPrintQualitySetting printQualitySetting, LantavoStampSetting stamp)
        {
            return new LantavoTilePreviewFilterContainer
            {
                ColorMode = colorMode,
                ScanQualitySetting = new LantavoScanQualitySetting { FilterChainColor = new LantavoFilterChain(), FilterChainMono = Samples.MonochromeChain() },
                PrintQualitySetting = printQualitySetting,
                StampSetting = stamp,
                PanelRectangle = Samples.Rectangle(0, 0, 420, 297),
                Scaling = 0.5,
                ScannerIcc = "scanner.icc",
            };
        }

        [Fact]
        public void ColorJoinsScanChainRasterIccPrintQualityResolvedStampAndScannerIcc()
        {
            // GetTempFileName creates an empty file on disk, and the finally block deletes it even
            // when an assertion fails.
            var image = Path.GetTempFileName();
            try
            {
                var stamp = Samples.Stamp(LantavoAnchorPage.TopLeft);
                stamp.ImagePath = "logo";
                var printQuality = new LantavoPrintQualitySetting
                {
                    ColorMode = LantavoColorMode.FlaggedCmyk,
                    ColorManagementColorSpace = LantavoColorManagementColorSpace.Cmyk,
                    FilterChainCmyk = new LantavoFilterChain(),
                };
                var container = Container(LantavoColorMode.ColorTrueColor, printQuality, stamp);

                // The presets map the name logo to the temporary path, which then appears as the
                // label's /n_image.
                var setup = LantavoGffCommandParameterPreviewTiles.CreateGffString(
                    container, 1, new StampPresets("logo", image), Samples.Dpi(300, 600), new LantavoRelativeSize(), "/icc=(/output=labu)");

                // The expected order is: the empty colour chain's default snap-grey and gamma
                // steps with a blank line, then the given ICC text on its own line, then the CMYK
                // colour-space step. After those come the dpi from the horizontal 300, the label
                // with angle 330 at the top-left position, and last the scanner ICC line.
                Assert.Equal(
                    Samples.RgbSnapGreyDefault + Samples.RgbGammaDefault + "\n" +
                    "/icc=(/output=labu)\n" +
                    "/color_space=output=cmyk \n" +
                    "/config=dpi=300\n" +
                    Samples.StampLabel("/x=0 /y=0", "330", "/l=2 /t=1 /r=4 /b=3", image) + "\n" +
                    ScannerIccLine,
                    setup);
                // The resolved path is not written back, so the stamp setting keeps the preset
                // name.
                Assert.Equal("logo", container.StampSetting.ImagePath);
            }
            finally
            {
                File.Delete(image);
            }
        }

        // Monochrome previews render the black/white print quality as grey, skip the scanner ICC and
        // switch to CMYK for a coloured stamp.
        [Theory]
        [InlineData(LantavoColorMode.MonochromeGreyScale, "/invert \n")]
        [InlineData(LantavoColorMode.MonochromeBlackWhite, "/modify_bw=(/despeckle=Y /despeckle_neighbor_is_8=N /despeckle_size=2 /despeckle_area_size=4) /invert \n")]
        public void MonochromeUsesTheMonoChainAndSwitchesToCmykForAColoredStamp(LantavoColorMode colorMode, string scanLine)
        {
            var stamp = Samples.Stamp(LantavoAnchorPage.TopLeft);
            stamp.TextFontColor = new LantavoColorQuad(255, 0, 0);
            stamp.Opacity = 1;
            // FilterChainBlack reuses the monochrome chain, and its invert shows up after the
            // 8-bit grey config.
            var printQuality = new LantavoPrintQualitySetting { ColorMode = LantavoColorMode.BlackWhite, FilterChainBlack = Samples.MonochromeChain() };

            // The grey scan mode writes only the invert, while black/white also writes the
            // despeckle step. The red text moves the label onto a 32-bit CMYK config that carries
            // the dpi, and opacity 1 gives alpha 1.
            Assert.Equal(
                scanLine +
                "/config=(/bits=8 /planes=1) /invert \n" +
                "/config=(/bits=32 /planes=1 /color_space=cmyk /config=dpi=300)\n" +
                Samples.StampLabel("/x=0 /y=0", "330", "/l=2 /t=1 /r=4 /b=3", color: "/r=255 /g=0 /b=0", alpha: "1") + "\n",
                LantavoGffCommandParameterPreviewTiles.CreateGffString(
                    Container(colorMode, printQuality, stamp), 1, null, Samples.Dpi(300, 300), new LantavoRelativeSize(), string.Empty));
        }

        [Fact]
        public void NullContainerGivesEmptyString()
        {
            // Even the given ICC text is left out when the container is null.
            Assert.Equal(
                string.Empty,
                LantavoGffCommandParameterPreviewTiles.CreateGffString(null, 1, null, Samples.Dpi(300, 300), new LantavoRelativeSize(), "/icc=(/output=labu)"));
        }

        /// <summary>
        /// Resolves only the one preset name to a path and passes every other image path through
        /// unchanged.
        /// </summary>
        private sealed class StampPresets : ILantavoStampPresetProvider
        {
            private readonly string name;
            private readonly string path;

            public StampPresets(string name, string path)
            {
                this.name = name;
                this.path = path;
            }

            public string ResolveImagePath(string imagePath)
            {
                return imagePath == this.name ? this.path : imagePath;
            }
        }
    }
}
