/*
 * Tests that LantavoGraphicsEngineParameterConverter turns a print quality setting or a single
 * filter chain into the text setup the engine reads. They cover black and white, grey, RGB, Lab
 * and CMYK, an unsupported mode or space, and a null setting. Each expected string is matched
 * exactly, so key order, spaces and newlines are all part of the format under test. Tests that go
 * through Setup get the colour-space and config prefix; tests that call
 * GetGraphicsEngineSetupFilterChain directly get only the filter steps.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System;
    using System.Collections.Generic;

    using De.Lantavo.Common.Model;

    using Xunit;

    public class FilterChainSetupTests
    {
        /// <summary>
        /// Puts the same chain into all five chain slots, so whichever chain the converter picks
        /// for the colour mode and space, the test's chain is the one written.
        /// </summary>
        private static string Setup(LantavoColorMode colorMode, LantavoColorManagementColorSpace colorSpace, LantavoFilterChain chain, bool overwriteBlackWhiteByGray = false)
        {
            var setting = new LantavoPrintQualitySetting
            {
                ColorMode = colorMode,
                ColorManagementColorSpace = colorSpace,
                FilterChainBlack = chain,
                FilterChainGray = chain,
                FilterChainCmyk = chain,
                FilterChainRgb = chain,
                FilterChainLab = chain,
            };
            return LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupPrintQualitySetting(setting, overwriteBlackWhiteByGray);
        }

        /// <summary>
        /// Without the grey override the output is 1 bit with a modify_bw step: AllPixelNeighbors
        /// gives neighbor_is_8=Y for despeckle, and its absence gives N for hole filling. With the
        /// override it is 8 bits and only the inversion remains.
        /// </summary>
        [Theory]
        [InlineData(false, "/config=(/bits=1 /planes=1) /modify_bw=(/despeckle=Y /despeckle_neighbor_is_8=Y /despeckle_size=3 /despeckle_area_size=10 " +
            "/fill_hole=Y /fill_hole_neighbor_is_8=N /fill_hole_size=2 /fill_hole_area_size=5) /invert ")]
        [InlineData(true, "/config=(/bits=8 /planes=1) /invert ")]
        public void BlackWhiteDespecklesFillsHolesAndInverts(bool overwriteBlackWhiteByGray, string expected)
        {
            var chain = new LantavoFilterChain();
            chain.ModifyMonochrome.Despeckle = new LantavoDespeckleSetting { Active = true, AllPixelNeighbors = true, FilterSize = 3, RelativeAreaSize = 10 };
            chain.ModifyMonochrome.HoleFilling = new LantavoDespeckleSetting { Active = true, FilterSize = 2, RelativeAreaSize = 5 };
            chain.ModifyMonochrome.Invert = true;

            // The expected strings end in a space after /invert, and that space is part of the
            // match.
            Assert.Equal(expected, Setup(LantavoColorMode.BlackWhite, LantavoColorManagementColorSpace.Rgb, chain, overwriteBlackWhiteByGray));
        }

        /// <summary>
        /// A gamma other than 1 is written as /gamma=2. A gamma of 1 with brightness 0.5 is written
        /// as /gamma=0.5, and with brightness 0 no gamma line appears at all.
        /// </summary>
        [Theory]
        [InlineData(2, 0.5, "/bw_point=(/gamma=2)\n")]
        [InlineData(1, 0.5, "/bw_point=(/gamma=0.5)\n")]
        [InlineData(1, 0, "")]
        public void GreyWritesBlackWhitePointGammaAutoThresholdAndSnap(int gamma, double brightness, string gammaLine)
        {
            var chain = new LantavoFilterChain();
            // Unset black (-1) is 0; black moves 10 % toward white 200 and white 20 % toward black 0.
            chain.BlackWhitePoint.BlackPoint = Samples.Point(-1, -1, -1, 10);
            chain.BlackWhitePoint.WhitePoint = Samples.Point(200, 0, 0, 20);
            chain.GammaAdjust.Gamma = new LantavoColorQuad((short)gamma, 1, 1);
            chain.GammaAdjust.Brightness = brightness;
            chain.AutoThreshold = new LantavoFilterAutoThreshold
            {
                Active = true, Radius = 2.5, ChopBlack = 10, ChopWhite = 20, MaximumBlack = 100, MinimumWhite = 55, Offset = 5, DifferenceFactor = 1.5,
            };
            chain.SnapBlackWhite.BlackPoint = Samples.Point(30, 0, 0, 0);

            // Trace: black 0 moves 10 % of the way to 200, giving 20; white 200 moves 20 % of the
            // way to 0, giving 160. Minimum white 55 is written as min_white=200 (255 − 55),
            // offset 5 as -5, and DifferenceFactor as contrast. Snap black 30 gives black_cut=30
            // with white_cut=255.
            Assert.Equal(
                "/config=(/bits=8 /planes=1) /bw_point=(/no_clamp_bw_point /black_point=20 /white_point=160)\n" +
                gammaLine +
                "/auto_threshold1=(/radius_mm=2.5 /chop_black=10 /chop_white=20 /max_black=100 /min_white=200 /offset=-5 /contrast=1.5)\n" +
                "/bw_point=(/black_cut=30 /white_cut=255)\n",
                Setup(LantavoColorMode.Grayscale, LantavoColorManagementColorSpace.Rgb, chain));
        }

        /// <summary>
        /// FlaggedCmyk with the Rgb colour space gives RGB output at 24 bits. Points and grey table
        /// go into one flt create step, separate from the snap-grey step and the gamma steps.
        /// </summary>
        [Fact]
        public void RgbLimitsBlackWhitePointsAndWritesGreyTableSnapGreyAndAdjustGamma()
        {
            var chain = new LantavoFilterChain();
            // Black moves 20 % toward white: (51, 96, 255); blue is capped at 254 and white green raised to black + 1.
            chain.BlackWhitePoint.BlackPoint = Samples.Point(0, 100, 255, 20);
            chain.BlackWhitePoint.WhitePoint = Samples.Point(255, 80, 255, 0);
            chain.GreyCorrection.Active = true;
            chain.GreyCorrection.GreyCorrections = new List<LantavoFractionedColor> { Samples.Point(128, 130, 126, 0), Samples.Point(64, 64, 64, 0) };
            chain.GammaAdjust.Brightness = 0.5;
            chain.GammaAdjust.GammaGreenRed = -0.25;
            // The upper saturations are derived from the lower input value 50: 60.
            chain.SnapGrey = new LantavoFilterSnapGrey
            {
                InputSaturationLow = 50, InputSaturationHigh = 99, OutputSaturationLow = 20, OutputSaturationHigh = 77, OutputSaturationMaximum = 100,
            };

            // Trace of black: red 0 + 20 % × 255 = 51, green 100 + 20 % × (80 − 100) = 96. A grey
            // entry with three equal values is written as /all=64, unequal ones per channel.
            // InputSaturationHigh 99 and OutputSaturationHigh 77 do not appear; 60 does instead.
            // Gamma 1 is written per channel, followed by a separate adjust step with brightness
            // and the green-red value.
            Assert.Equal(
                "/color_space=output=rgb /config=(/bits=24 /planes=1) " +
                "/flt=(/create=(/no_clamp_bw_point /black=(/r=51 /g=96 /b=254) /white=(/r=255 /g=97 /b=255) /bw_mode=0 " +
                "/grey_tbl=(/rgb=(/r=128 /g=130 /b=126) /rgb=(/all=64)) /tbl_change=y))\n" +
                "/shsm_jane=(/snap_to_grey=Y /sat_out_max=100 /sat_in_1=50 /sat_in_2=60 /sat_out_1=20 /sat_out_2=60 /gauss_width_um=0)\n" +
                "/flt=(/create=(/no_clamp_bw_point /gamma=(/r=1 /g=1 /b=1) /gamma_is_cmy=N)) /flt=(/create=(/adjust_gamma=all=0.5 /adjust_gr=-0.25 /adjust_by=0))\n",
                Setup(LantavoColorMode.FlaggedCmyk, LantavoColorManagementColorSpace.Rgb, chain));
        }

        /// <summary>
        /// With KeepSaturation the black point, white point and grey table move into the shsm_jane
        /// snap-grey step as black_in, white_in and grey_tbl. No flt create step is written for
        /// them.
        /// </summary>
        [Fact]
        public void RgbKeepSaturationPutsPointsAndGreyTableIntoTheSnapGreyStep()
        {
            var chain = new LantavoFilterChain();
            chain.BlackWhitePoint.KeepSaturation = true;
            chain.BlackWhitePoint.BlackPoint = Samples.Point(20, 20, 20, 0);
            chain.BlackWhitePoint.WhitePoint = Samples.Point(240, 240, 240, 0);
            chain.GreyCorrection.Active = true;
            chain.GreyCorrection.GreyCorrections.Add(Samples.Point(128, 128, 128, 0));
            // 250 + 10 and 2 * 250 both reach 255, so the upper values are 255.
            chain.SnapGrey = new LantavoFilterSnapGrey { InputSaturationLow = 250, OutputSaturationLow = 10, OutputSaturationMaximum = 30 };

            // No colour-space or config prefix appears because the chain is converted directly,
            // not through a print quality setting.
            Assert.Equal(
                "/shsm_jane=(/black_in=(/all=20) /white_in=(/all=240) /grey_tbl=(/rgb=(/all=128)) /snap_to_grey=Y " +
                "/sat_out_max=30 /sat_in_1=250 /sat_in_2=255 /sat_out_1=10 /sat_out_2=255 /gauss_width_um=0)\n" +
                Samples.RgbGammaDefault,
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFilterChain(chain, LantavoFilterChainColorSpace.Rgb));
        }

        /// <summary>
        /// Three equal gammas other than 1 are written as /all; unequal ones as r, g, b; and all
        /// ones as the default line from Samples. GammaIsCmy only switches gamma_is_cmy between N
        /// and Y.
        /// </summary>
        [Theory]
        [InlineData(2, 2, 2, false, "/flt=(/create=(/no_clamp_bw_point /gamma=(/all=2) /gamma_is_cmy=N))\n")]
        [InlineData(1, 2, 3, true, "/flt=(/create=(/no_clamp_bw_point /gamma=(/r=1 /g=2 /b=3) /gamma_is_cmy=Y))\n")]
        [InlineData(1, 1, 1, false, Samples.RgbGammaDefault)]
        public void RgbGammaIsWrittenAsAllOnlyForOneValueOtherThanOne(int red, int green, int blue, bool gammaIsCmy, string gammaLine)
        {
            var chain = new LantavoFilterChain();
            chain.GammaAdjust.Gamma = new LantavoColorQuad((short)red, (short)green, (short)blue);
            chain.GammaAdjust.GammaIsCmy = gammaIsCmy;

            Assert.Equal(
                Samples.RgbSnapGreyDefault + gammaLine,
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFilterChain(chain, LantavoFilterChainColorSpace.Rgb));
        }

        /// <summary>
        /// A filter radius of 0 gives the short sharp_new, smooth_new or shsm_new command. A radius
        /// of 100 gives shsm_jane with gauss_width_um=100. There SharpValue 40 becomes 0.4,
        /// SmoothValue 30 becomes -0.3, and in Auto the limits 10 and 20 become 0.1 and 0.2 and the
        /// levels ±50 become ±0.5. Only Auto writes transfer_factor and primal_transfer, and key
        /// order differs between modes.
        /// </summary>
        [Theory]
        [InlineData(LantavoSharpSmoothMode.FixedSharp, 0, "/sharp_new=(/strength=10 /l_only=Y)")]
        [InlineData(LantavoSharpSmoothMode.FixedSharp, 100, "/shsm_jane=(/smooth_value=0 /sharp_value=1 /smooth_factor=0.4 /sharp_factor=0.4 " +
            "/gauss_width_um=100 /grey_steered=N /mode=rgb_l_steered /simple_grey=Y /clamp_rgb_mode=scale)")]
        [InlineData(LantavoSharpSmoothMode.FixedSmooth, 0, "/smooth_new=(/strength=30 /l_only=Y)")]
        [InlineData(LantavoSharpSmoothMode.FixedSmooth, 100, "/shsm_jane=(/smooth_value=0 /sharp_value=1 /smooth_factor=-0.3 /sharp_factor=-0.3 " +
            "/gauss_width_um=100 /grey_steered=N /simple_grey=Y /clamp_rgb_mode=scale /mode=rgb_l_steered)")]
        [InlineData(LantavoSharpSmoothMode.Auto, 0, "/shsm_new=(/smooth=10 /sharp=20 /strength_smooth=10 /strength_sharp=30 /l_only=Y)")]
        [InlineData(LantavoSharpSmoothMode.Auto, 100, "/shsm_jane=(/smooth_value=0.1 /sharp_value=0.2 /smooth_factor=-0.5 /sharp_factor=0.5 " +
            "/gauss_width_um=100 /grey_steered=N /transfer_factor=0.5 /primal_transfer=Y /simple_grey=Y /clamp_rgb_mode=scale /mode=rgb_l_steered)")]
        public void RgbSharpSmoothModes(LantavoSharpSmoothMode mode, double filterRadius, string sharpSmoothLine)
        {
            var chain = new LantavoFilterChain();
            chain.SharpSmooth = new LantavoFilterSharpSmooth
            {
                Mode = mode,
                FilterRadius = filterRadius,
                DescreenMode = LantavoDescreenMode.RgbLSteered,
                RgbClampMode = LantavoClampRgb.Scale,
                SharpValue = 40,
                SmoothValue = 30,
                AdaptiveSmoothLimit = 10,
                AdaptiveSharpLimit = 20,
                AdaptiveSmoothLevel = -50,
                AdaptiveSharpLevel = 50,
                TransferFactor = 0.5,
                PrimalTransfer = true,
                LuminosityOnly = true,
                SimpleGrey = true,
            };

            // The sharp-smooth line comes after the default snap-grey and gamma lines, so the
            // expected string also fixes where that step sits in the chain.
            Assert.Equal(
                Samples.RgbSnapGreyDefault + Samples.RgbGammaDefault + sharpSmoothLine + "\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFilterChain(chain, LantavoFilterChainColorSpace.Rgb));
        }

        /// <summary>
        /// Lab writes the black point as one value and the white point as L, a, b offset by 128.
        /// With KeepSaturation, bw_mode=Y appears and brightness and the blue-yellow gamma sit in
        /// the same bw_point step.
        /// </summary>
        [Fact]
        public void LabWritesWhitePointLabAdjustAndColorExchanges()
        {
            var chain = new LantavoFilterChain();
            chain.BlackWhitePoint.KeepSaturation = true;
            chain.BlackWhitePoint.BlackPoint = Samples.Point(10, 0, 0, 0);
            // a -20 is offset to 108, b 200 + 128 is clamped to 255.
            chain.BlackWhitePoint.WhitePoint = Samples.Point(250, -20, 200, 0);
            chain.GammaAdjust.Brightness = 0.2;
            chain.GammaAdjust.GammaBlueYellow = -0.1;
            chain.GammaAdjust.Saturation = new LantavoSaturation { GammaAPlus = 2, GammaAMinus = -1 };
            chain.GammaAdjust.Contrast = 10;
            chain.ColorExchange.Active = true;
            chain.ColorExchange.ColorExchanges.Add(new LantavoColorExchange
            {
                SourceColor = new LantavoLabColor { ValueL = 50, ValueA = -10, ValueB = 20 },
                TargetColor = new LantavoLabColor { ValueL = 60 },
                ExchangeRadius = 5,
            });
            chain.ColorExchange.ColorExchanges.Add(new LantavoColorExchange { TargetColor = new LantavoLabColor { ValueL = 100 } });

            // The source colour (50, −10, 20) is written as (50, 118, 148). Unset target a and b
            // become 128. Saturation 2 and −1 appear as 1.2 and 0.9, and the unset b gammas as 1.
            // An entry without a radius still leaves two spaces before /l_factor.
            Assert.Equal(
                "/color_space=output=labu /config=(/bits=24 /planes=1) " +
                "/bw_point=(/bw_mode=Y /black_point=10 /white_point_lab=(/L=250 /a=108 /b=255) /adjust_gamma=0.2 /adjust_gr=0 /adjust_by=-0.1)\n" +
                "/lab_adjust=(/a_plus_gamma=1.2 /a_minus_gamma=0.9 /b_plus_gamma=1 /b_minus_gamma=1 /l_contrast=1.5)\n" +
                "/exchange_color=(/entry /ex_color=(/r=50 /g=118 /b=148) /to_color=(/r=60 /g=128 /b=128) /color_radius=5  /l_factor=2.55 /mode=shift " +
                "/entry /ex_color=(/r=0 /g=128 /b=128) /to_color=(/r=100 /g=128 /b=128)  /l_factor=2.55 /mode=shift)\n",
                Setup(LantavoColorMode.FlaggedCmyk, LantavoColorManagementColorSpace.Lab, chain));
        }

        /// <summary>
        /// For both CMYK spaces everything except the inversion is dropped: black point, gamma,
        /// sharpening and auto threshold all vanish. The /invert comes from the chain
        /// Samples.MonochromeChain returns.
        /// </summary>
        [Theory]
        [InlineData(LantavoColorManagementColorSpace.Cmyk)]
        [InlineData(LantavoColorManagementColorSpace.CmykGcr)]
        public void CmykKeepsOnlyTheInversion(LantavoColorManagementColorSpace colorSpace)
        {
            var chain = Samples.MonochromeChain();
            chain.BlackWhitePoint.BlackPoint = Samples.Point(20, 20, 20, 10);
            chain.GammaAdjust.Gamma = new LantavoColorQuad(2, 2, 2);
            chain.SharpSmooth.Mode = LantavoSharpSmoothMode.FixedSharp;
            chain.AutoThreshold.Active = true;

            Assert.Equal("/color_space=output=cmyk /invert ", Setup(LantavoColorMode.FlaggedCmyk, colorSpace, chain));
        }

        /// <summary>
        /// Colour mode Color with RGB, or a colour-space value outside the enum, gives an empty
        /// string rather than an exception.
        /// </summary>
        [Theory]
        [InlineData(LantavoColorMode.Color, LantavoColorManagementColorSpace.Rgb)]
        [InlineData(LantavoColorMode.FlaggedCmyk, (LantavoColorManagementColorSpace)99)]
        public void UnsupportedColorModeOrSpaceGivesEmptySetup(LantavoColorMode colorMode, LantavoColorManagementColorSpace colorSpace)
        {
            Assert.Equal(string.Empty, Setup(colorMode, colorSpace, Samples.MonochromeChain()));
        }

        /// <summary>
        /// A null setting is rejected with ArgumentNullException naming "printQualitySetting", even
        /// though the second parameter has a default.
        /// </summary>
        [Fact]
        public void NullPrintQualitySettingThrows()
        {
            var exception = Assert.Throws<ArgumentNullException>(
                () => LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupPrintQualitySetting(null));
            Assert.Equal("printQualitySetting", exception.ParamName);
        }
    }
}
