/*
 * Tests that the parameter converter turns a preview, histogram or tiles command into the engine's
 * file-read setup string. Raster and DWF files get a /in and /reader pair, PDF a /gs group and
 * HPGL/2 a /hg group. Each test builds one command through the shared Samples factory or a
 * constructor and compares the whole string, or its tail, with a literal, so spacing, option order
 * and the closing newline all count. Errors are checked by exception type and, for an unmapped
 * data format, by parameter name.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System;
    using System.Collections.Generic;

    using De.Lantavo.Common.Model;

    using Xunit;

    public class FileReadSetupTests
    {
        /// <summary>
        /// Crop used wherever cut or viewport values are checked; at 300 dpi its 10, 20, 25.4 and
        /// 50.8 mm match the expected 118, 236, 300 and 600 pixels, e.g. 10 / 25.4 × 300 ≈ 118.1,
        /// written as 118.
        /// </summary>
        private static LantavoMillimeterRectangle Crop()
        {
            return Samples.Rectangle(10, 20, 25.4, 50.8);
        }

        private static LantavoResolution Dpi(double dpi)
        {
            return Samples.Dpi(dpi, dpi);
        }

        /// <summary>
        /// Builds a preview with page index 0 and an empty crop, for tests that only need a chosen
        /// file type and data format.
        /// </summary>
        private static LantavoGffCommandParameterPreview Preview(LantavoFileType fileType, LantavoImageDataFormat format)
        {
            return new LantavoGffCommandParameterPreview(
                LantavoGffCommandPriority.High, "scan.tif", fileType, format, 0,
                new LantavoMillimeterRectangle(), null, 100, 200, "out.pgf", Dpi(300), null);
        }

        [Fact]
        public void RasterPreviewReadsTheCroppedPage()
        {
            var preview = new LantavoGffCommandParameterPreview(
                LantavoGffCommandPriority.High, "scan.tif", LantavoFileType.Raster, LantavoImageDataFormat.Tiff, 2,
                Crop(), null, 100, 200, "out.pgf", Dpi(300), null);

            // Page index 2 is written as /index and the crop as the four cut values, placed before
            // /ignore_unpack_errors.
            Assert.Equal(
                "/in=(/name=scan.tif) \n/reader=(/type=tif /index=2 /cut_x=118 /cut_y=236 /cut_len=300 /cut_lin=600  /ignore_unpack_errors)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(preview));
        }

        [Theory]
        [InlineData(LantavoFileType.Raster, LantavoImageDataFormat.AutoDetect, "detect")]
        [InlineData(LantavoFileType.CalRaster, LantavoImageDataFormat.TiffCal, "tif")]
        [InlineData(LantavoFileType.Raster, LantavoImageDataFormat.Jpeg2000, "j2k")]
        [InlineData(LantavoFileType.Raster, LantavoImageDataFormat.Kodak, "pcd")]
        [InlineData(LantavoFileType.Raster, LantavoImageDataFormat.Ldf, "ldf")]
        public void RasterHistogramMapsTheDataFormatToTheReaderType(LantavoFileType fileType, LantavoImageDataFormat format, string readerType)
        {
            // The ICC and filter fragments given to the histogram do not appear in the expected
            // read string, and the empty crop leaves out every cut option.
            var histogram = new LantavoGffCommandParameterHistogram(
                LantavoGffCommandPriority.Low, "scan.img", fileType, format, 0, new LantavoMillimeterRectangle(), null,
                Dpi(300), LantavoColorManagementColorSpace.Lab, "/icc_ignored ", "/filter_ignored ", null);

            Assert.Equal(
                "/in=(/name=scan.img) \n/reader=(/type=" + readerType + " /index=0  /ignore_unpack_errors)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(histogram));
        }

        [Fact]
        public void RasterWithAnUnmappedDataFormatThrows()
        {
            // A cast value that matches none of the mapped data formats, so no raster reader type
            // can be chosen.
            var preview = Preview(LantavoFileType.Raster, (LantavoImageDataFormat)99);

            var exception = Assert.Throws<ArgumentException>(
                () => LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(preview));
            // The exception must name dataFormat, which tells this failure apart from the
            // unsupported file type case below.
            Assert.Equal("dataFormat", exception.ParamName);
        }

        [Fact]
        public void UnsupportedFileTypeThrows()
        {
            var preview = Preview((LantavoFileType)99, LantavoImageDataFormat.Tiff);

            // Only the exception type is checked here, not its parameter name.
            Assert.Throws<ArgumentException>(
                () => LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(preview));
        }

        [Theory]
        [InlineData(LantavoColorMode.BlackWhite, 8)]
        [InlineData(LantavoColorMode.Grayscale, 8)]
        [InlineData(LantavoColorMode.FlaggedCmyk, 24)]
        public void DwfReadsBlackAndWhiteAsGrey(LantavoColorMode colorMode, int renderBits)
        {
            // Page index 1 and DwfMinimumLineWeight 3 go straight into /index and
            // /min_line_weight.
            var tiles = Samples.Tiles(
                "plan.dwf", LantavoFileType.Dwf, LantavoColorManagementColorSpace.Rgb, colorMode, Crop(), Dpi(300),
                fileFormatSetting: new LantavoFileFormatSetting { DwfMinimumLineWeight = 3 }, pageIndex: 1);

            // Black-and-white and grayscale both render at 8 bits and flagged CMYK at 24; unlike
            // raster there is no /ignore_unpack_errors, and the cut values follow the render
            // options.
            Assert.Equal(
                "/in=(/name=plan.dwf) \n/reader=(/type=dwf /index=1 /render_dpi=300 /render_bits=" + renderBits +
                " /min_line_weight=3 /cut_x=118 /cut_y=236 /cut_len=300 /cut_lin=600)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(tiles));
        }

        [Fact]
        public void PdfJoinsIccScanPassCacheAndBlackWhitePostscriptOptions()
        {
            // ScreenFrequency and ApplyTransparency reappear as /lpi=100 and
            // /apply_transparency=Y, and Min100 sets the minimum line width checked below.
            var psSetting = new LantavoPsSetting
            {
                DitherMode = LantavoPostscriptDitherModeEx.GravurePlus_Staggered,
                ScreenFrequency = 100,
                ApplyTransparency = true,
                MinLineWidth = LantavoPostscriptMinLineWidth.Min100,
            };
            // With an empty crop the /gs group carries no cut values, while the ICC fragment and
            // the scan pass cache are inserted as given.
            var tiles = Samples.Tiles(
                "doc.pdf", LantavoFileType.Pdf, LantavoColorManagementColorSpace.Cmyk, LantavoColorMode.BlackWhite,
                new LantavoMillimeterRectangle(), Dpi(254), iccString: "/icc_cmyk=c.icc ", psSetting: psSetting, scanPassCache: "pass.cache");

            // Rendered as flagged CMYK into a CMYK space: 32 bits. Min100 is 3 px, at 254 dpi 0.3 mm.
            Assert.Equal(
                "/gs=(/in=doc.pdf /bits=32 /index=0 /x_dpi=254 /y_dpi=254  /rip=Y  /icc_cmyk=c.icc /get_sizes=N /scan_pass_cache=pass.cache " +
                "/kip_bw_mode=lekip /lpi=100 /apply_transparency=Y /do_icc=Y /do_interpolation=Y /suppress_delaybind=N " +
                "/min_line_width_method=0 /min_line_width_mm=0.3 /arg_extra=-dAlignToPixels=0)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(tiles));
        }

        [Fact]
        public void HpglWritesPensAndParsesTheKipOptions()
        {
            // PenColorByFile and PenWidthByFile set to false come out as /color_lock=Y and
            // /width_lock=Y, LineWidthCompensation 1 as /line_width_offset_px=1, and the pens as
            // one /do_pen group each, in list order.
            var hpglSetting = new LantavoHpglSetting
            {
                LineRasterMode = LantavoHpglLineRasterMode.Vector,
                RtlRasterMode = LantavoHpglRtlRasterMode.Ignore,
                SnapToSolid = true,
                UseRoundEndCappings = true,
                RasterDensity = 0.8,
                LineWidthCompensation = 1,
                PenColorByFile = false,
                PenWidthByFile = false,
                HpglPens = new List<LantavoHpglPen>
                {
                    new LantavoHpglPen { PenNumber = 1, Width = 0.35, Color = new LantavoRgbColorValue(255, 0, 0) },
                    new LantavoHpglPen { PenNumber = 2, Width = 0.5, Color = new LantavoRgbColorValue(0, 0, 255) },
                },
                AdditionalParameter = "-G50,30 -p1,128,0.35 -P -a",
            };
            // The three minimums map to /min_width_pt, /line_snap_threshold_width_pt and
            // /min_halftone.
            var fileFormatSetting = new LantavoFileFormatSetting
            {
                HpglMinimumLineWidth = 0.25,
                HpglMinimumGrayscale = 5,
                HpglMinimumDitheredLineWidth = 0.5,
            };
            var tiles = Samples.Tiles(
                "plot.plt", LantavoFileType.Hpgl2, LantavoColorManagementColorSpace.Rgb, LantavoColorMode.Grayscale, Crop(), Dpi(300),
                hpglSetting: hpglSetting, fileFormatSetting: fileFormatSetting);

            // The AdditionalParameter options are parsed after all defaults: -G50,30 gives raster
            // density 50/100 and gray level 30/100, -p1,128,0.35 a gray pen 1 of width 0.35, -P
            // photo raster mode and -a the merge flags, so /do_merge first appears as N and later
            // as Y.
            Assert.Equal(
                "/hg=(/in=plot.plt /gray /bits=8 /rgb_24=Y /min_width_pt=0.25 /line_snap_threshold_width_pt=0.5 /min_halftone=5 /dpi=300 /index=0 /rotate=0 " +
                "/viewport_hpgl=(/xoffs=118 /yoffs=236 /xsize=300 /ysize=600) /do_merge=N /do_merge_override=N /do_snap_to_solid=Y " +
                "/do_photo_raster_mode=N /ignore_ps=N /do_round_end_cappings=Y /raster_density=0.8 /line_width_offset_px=1 /color_lock=Y /width_lock=Y " +
                "/dither_options_line=mode=0 /dither_options_fill=mode=0 /dither_options_raster=mode=6 /is_mono=N /do_grayscale=Y /hpc_bits=24 " +
                "/do_pen=(/nr=1 /w=0.35 /r=255 /g=0 /b=0) /do_pen=(/nr=2 /w=0.5 /r=0 /g=0 /b=255)  " +
                "/raster_density=(50/100) /graylevel_vector=(30/100) /do_pen=( /nr=1 /r=128 /g=128 /b=128 /w=0.35) " +
                "/do_photo_raster_mode /do_merge=Y /do_merge_override=Y)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(tiles));
        }

        // The sizes are (x1 - x0) and (y1 - y0) in plotter units; a trailing blank still closes the viewport.
        [Theory]
        [InlineData("-S10,20,110,220", " /viewport=( /xoffs=(10/40*25.4*7200) /yoffs=(20/40*25.4*7200) /xsize=((110-10)/40*25.4*7200) /ysize=((220-20)/40*25.4*7200))")]
        [InlineData("-S10,20 ", " /viewport=( /xoffs=(10/40*25.4*7200) /yoffs=(20/40*25.4*7200))")]
        public void HpglKipClipOptionGivesTheViewport(string option, string viewport)
        {
            // Only the tail is compared, so the test does not depend on the other HPGL/2 defaults
            // for black and white.
            var tiles = Samples.Tiles(
                "plot.plt", LantavoFileType.Hpgl2, LantavoColorManagementColorSpace.Rgb, LantavoColorMode.BlackWhite, Crop(), Dpi(300),
                hpglSetting: new LantavoHpglSetting { AdditionalParameter = option }, fileFormatSetting: new LantavoFileFormatSetting());

            // The viewport terms stay as unevaluated arithmetic for the engine, and with only two
            // numbers after -S no sizes are written.
            Assert.EndsWith(viewport + ")\n", LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(tiles));
        }
    }
}
