/*
 * Checks how LantavoGraphicsEngineParameterConverter turns millimetre geometry, colour modes,
 * mirroring, rotation, scaling and file options into graphics-engine setup text. Shared fixtures
 * hold one crop rectangle, one border in millimetres and a resolution with different horizontal
 * and vertical dpi, so a value taken from the wrong axis shows up as a wrong pixel count. Each
 * test compares the exact output, trailing spaces and newlines included, so the separators are
 * part of what is checked.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System;

    using De.Lantavo.Common.Model;

    using Xunit;

    public class GeometryOutputSetupTests
    {
        // 300 dpi across, 600 dpi down.
        private static readonly LantavoResolution Dpi = Samples.Dpi(300, 600);

        /// <summary>
        /// At 300/600 dpi this gives left 118, top 472, width 300 and height 1200 pixels. For
        /// example, the top is 20 mm × 600 / 25.4 = 472.4, rounded to 472.
        /// </summary>
        private static readonly LantavoMillimeterRectangle Crop = Samples.Rectangle(10, 20, 25.4, 50.8);

        /// <summary>
        /// Top and bottom take the vertical 600 dpi and left and right the horizontal 300 dpi,
        /// which gives 24, 12, 47 and 24 pixels.
        /// </summary>
        private static readonly LantavoMillimeterBorder Border = new LantavoMillimeterBorder { Top = 1, Left = 1, Bottom = 2, Right = 2 };

        /// <summary>
        /// Pixels are millimetres × dpi / 25.4, rounded to the nearest whole number. So 10 mm at
        /// 300 dpi is 118.1 and drops to 118, while 1 mm at 600 dpi is 23.6 and rises to 24.
        /// </summary>
        [Theory]
        [InlineData(25.4, 300, 300)]
        [InlineData(10, 300, 118)]
        [InlineData(1, 600, 24)]
        public void MillimeterToPixelRoundsToTheNearestPixel(double millimeter, double dpi, long pixel)
        {
            Assert.Equal(pixel, LantavoGraphicsEngineParameterConverter.ConvertMillimeterToPixel(millimeter, dpi));
        }

        [Fact]
        public void MillimeterToPixelUsesHorizontalDpiAcrossAndVerticalDpiDown()
        {
            var rectangle = LantavoGraphicsEngineParameterConverter.ConvertMillimeterToPixel(Crop, Dpi);
            var border = LantavoGraphicsEngineParameterConverter.ConvertMillimeterToPixel(Border, Dpi);

            Assert.Equal(
                new long[] { 118, 472, 300, 1200 },
                new[] { rectangle.Position.Left, rectangle.Position.Top, rectangle.Size.Width, rectangle.Size.Height });
            Assert.Equal(new long[] { 24, 12, 47, 24 }, new[] { border.Top, border.Left, border.Bottom, border.Right });
        }

        /// <summary>
        /// Flagged CMYK gives 32 bits for both CMYK colour spaces and 24 for RGB and Lab. Greyscale
        /// gives 8 and black/white gives 1 with a CMYK colour space.
        /// </summary>
        [Theory]
        [InlineData(LantavoColorMode.FlaggedCmyk, LantavoColorManagementColorSpace.Cmyk, 32)]
        [InlineData(LantavoColorMode.FlaggedCmyk, LantavoColorManagementColorSpace.CmykGcr, 32)]
        [InlineData(LantavoColorMode.FlaggedCmyk, LantavoColorManagementColorSpace.Rgb, 24)]
        [InlineData(LantavoColorMode.FlaggedCmyk, LantavoColorManagementColorSpace.Lab, 24)]
        [InlineData(LantavoColorMode.Grayscale, LantavoColorManagementColorSpace.Cmyk, 8)]
        [InlineData(LantavoColorMode.BlackWhite, LantavoColorManagementColorSpace.Cmyk, 1)]
        public void ColorModeGivesRenderBits(LantavoColorMode colorMode, LantavoColorManagementColorSpace colorSpace, int bits)
        {
            Assert.Equal(bits, LantavoGraphicsEngineParameterConverter.ConvertColorModeToRenderBits(colorMode, colorSpace));
        }

        [Fact]
        public void ColorModeColorHasNoRenderBits()
        {
            // The plain Color mode has no bit depth and is rejected with an out-of-range exception
            // that names the parameter color.
            var exception = Assert.Throws<ArgumentOutOfRangeException>(
                () => LantavoGraphicsEngineParameterConverter.ConvertColorModeToRenderBits(LantavoColorMode.Color, LantavoColorManagementColorSpace.Rgb));
            Assert.Equal("color", exception.ParamName);
        }

        [Fact]
        public void RectangleInnerStringCutsOnlyAnAreaAndNeedsResolutionForIt()
        {
            Assert.Equal(
                "/cut_x=118 /cut_y=472 /cut_len=300 /cut_lin=1200 ",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupRectangleInnerString(Crop, Dpi));
            // A rectangle with zero width gives an empty string without throwing, even though both
            // dpi values here are zero.
            Assert.Equal(
                string.Empty,
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupRectangleInnerString(Samples.Rectangle(10, 20, 0, 50), Samples.Dpi(0, 0)));
            // A real area with a zero vertical dpi throws an ArgumentException.
            Assert.Throws<ArgumentException>(
                () => LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupRectangleInnerString(Crop, Samples.Dpi(300, 0)));
        }

        /// <summary>
        /// A horizontal dpi of zero drops both the resolution line and the border line. The border
        /// string writes right before bottom, so 24 comes before 47.
        /// </summary>
        [Theory]
        [InlineData(300, "/config=(/x_dpi=300 /y_dpi=600)\n", "/border=(/t=24 /l=12 /r=24 /b=47)\n")]
        [InlineData(0, "", "")]
        public void ResolutionAndBorderNeedAHorizontalDpi(double horizontalDpi, string resolution, string border)
        {
            var dpi = Samples.Dpi(horizontalDpi, 600);

            Assert.Equal(resolution, LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupResolutionString(dpi));
            Assert.Equal(border, LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupBorderString(Border, dpi));
        }

        /// <summary>
        /// Auto gives no mirror line here. When mirrored, the quarter turns 90 and 270 flip along
        /// x, and the half turns 180 and 360 flip along y.
        /// </summary>
        [Theory]
        [InlineData(LantavoMirroring.Auto, LantavoRotation.Rotation180, "")]
        [InlineData(LantavoMirroring.Mirrored, LantavoRotation.Rotation90, "/mirror_x\n")]
        [InlineData(LantavoMirroring.Mirrored, LantavoRotation.Rotation180, "/mirror_y\n")]
        [InlineData(LantavoMirroring.Mirrored, LantavoRotation.Rotation270, "/mirror_x\n")]
        [InlineData(LantavoMirroring.Mirrored, LantavoRotation.Rotation360, "/mirror_y\n")]
        public void MirrorAxisFollowsTheRotation(LantavoMirroring mirror, LantavoRotation rotation, string expected)
        {
            Assert.Equal(expected, LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupMirror(mirror, rotation));
        }

        /// <summary>
        /// The engine angle runs against the rotation with a quarter-turn offset: each step of 90
        /// in the rotation lowers the angle by 90, and Rotation90 wraps to 0.
        /// </summary>
        [Theory]
        [InlineData(LantavoRotation.Rotation90, "/rotate=(/angle=0)\n")]
        [InlineData(LantavoRotation.Rotation180, "/rotate=(/angle=270)\n")]
        [InlineData(LantavoRotation.Rotation270, "/rotate=(/angle=180)\n")]
        [InlineData(LantavoRotation.Rotation360, "/rotate=(/angle=90)\n")]
        public void RotateTurnsTheOtherWay(LantavoRotation rotation, string expected)
        {
            Assert.Equal(expected, LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupRotate(rotation));
        }

        /// <summary>
        /// One factor is used for both axes, while two factors give x and then y. Whole numbers
        /// print without decimals, as 2.
        /// </summary>
        [Fact]
        public void ScaleByFactorUsesMedianScaling()
        {
            Assert.Equal(
                "/scale=(/x_factor=0.5 /y_factor=0.5 /scale_method=median)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupScaleByFactor(0.5));
            Assert.Equal(
                "/scale=(/x_factor=2 /y_factor=0.25 /scale_method=median)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupScaleByFactor(2, 0.25));
        }

        /// <summary>
        /// Multipage output appends to the file instead of creating it. An ICC name adds /icc=
        /// after the compression options, which are copied as given, trailing space included.
        /// </summary>
        [Theory]
        [InlineData(false, null, "/writer=(/type=tif /compression=lzw) \n/out=(/name=out.tif /mode=create)\n")]
        [InlineData(true, "w.icc", "/writer=(/type=tif /compression=lzw  /icc=w.icc) \n/out=(/name=out.tif /mode=append)\n")]
        public void WriteFileCreatesOrAppends(bool multipage, string icc, string expected)
        {
            Assert.Equal(
                expected,
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupWriteFile("out.tif", "tif", "/compression=lzw ", multipage, icc));
        }

        /// <summary>
        /// The PGF writer uses maximum lossy packing at quality 90, keeps the colour space, embeds
        /// the given profile and creates the file.
        /// </summary>
        [Fact]
        public void PgfWriteCreatesALossyPgf()
        {
            Assert.Equal(
                "/writer=(/type=pgf /entry=\"PGF\" /pack=max_lossy /pack_opt=(/quality=90 /preserve_color_space=Y)  /icc=p.icc) \n" +
                "/out=(/name=prev.pgf /mode=create)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupPgfWrite("prev.pgf", "p.icc"));
        }

        /// <summary>
        /// The reader type comes from the file extension. A crop rectangle with a resolution adds
        /// the same cut values as the rectangle test, and the ICC profile comes last.
        /// </summary>
        [Fact]
        public void ReadDitheredFileTakesTheTypeFromTheExtension()
        {
            Assert.Equal(
                "/in=(/name=page.tif) \n/reader=(/type=tif /use_first_index /cut_x=118 /cut_y=472 /cut_len=300 /cut_lin=1200 /icc=d.icc)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupReadDitheredFile("page.tif", Crop, Dpi, "d.icc"));
            // With only a name and a null rectangle, neither cut values nor an ICC entry are
            // written.
            Assert.Equal(
                "/in=(/name=page.bmp) \n/reader=(/type=bmp /use_first_index)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupReadDitheredFile("page.bmp", null));
        }

        /// <summary>
        /// Flagged CMYK with a CMYK colour space gives /bits=32, and all pages are ripped. The {0}
        /// placeholder stays literal in the output, and the ICC text follows the dpi values as
        /// given.
        /// </summary>
        [Fact]
        public void SeparatePostscriptMultipageRipsAllPages()
        {
            Assert.Equal(
                "/gs=(/in=doc.ps /bits=32 /pages=all /f_page_finished_stdcall={0} /n_out_prototype=out.tif /x_dpi=300 /y_dpi=600  /rip=Y /icc_cmyk=c.icc)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileSeparatePostscriptMultipageString(
                    "doc.ps", "out.tif", LantavoColorMode.FlaggedCmyk, LantavoColorManagementColorSpace.Cmyk, Dpi, Crop, "/icc_cmyk=c.icc "));
        }

        /// <summary>
        /// Off, and a small feature size at scaling 0.4, give no enhancement line. The other rows
        /// show the size value that each feature size and scaling produce, each with method 0.
        /// </summary>
        [Theory]
        [InlineData(LantavoPostscriptMinFeatureSize.Medium, 0.5, "/enhance_bw=(/size=1 /method=0)\n")]
        [InlineData(LantavoPostscriptMinFeatureSize.Small, 2.5, "/enhance_bw=(/size=2 /method=0)\n")]
        [InlineData(LantavoPostscriptMinFeatureSize.Large, 2, "/enhance_bw=(/size=3 /method=0)\n")]
        [InlineData(LantavoPostscriptMinFeatureSize.Small, 0.4, "")]
        [InlineData(LantavoPostscriptMinFeatureSize.Off, 1, "")]
        public void EnhanceBlackWhiteScalesTheFeatureSize(LantavoPostscriptMinFeatureSize minFeatureSize, double scaling, string expected)
        {
            Assert.Equal(
                expected,
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupEnhanceBlackWhiteString(new LantavoPsSetting { MinFeatureSize = minFeatureSize }, scaling));
        }
    }
}
