/*
 * Checks how LantavoGraphicsEngineParameterConverter builds colour-management arguments for
 * PostScript and for raster input from an ICC setting, a colour space and a profile provider. A
 * small in-memory provider resolves id 1 to cmyk.icc and id 2 to rgb.icc; any other id finds no
 * entry, which shows up as an empty file name. The PostScript tests cover the Lab path, the
 * switched-off paths for RGB and CMYK with GCR, and flag combinations on the CMYK path. The raster
 * tests show Lab and CMYK both converting to Lab, and other colour spaces giving nothing.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System;
    using System.Collections.Generic;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    using Xunit;

    public class IccSetupTests
    {
        /// <summary>
        /// All four rows of PostscriptCmykFlags end their profile part with this shared tail.
        /// </summary>
        private const string CmykTail = "/find_darkest_black=Y /compensate_grey=N /do_icc=Y /no_color_callbacks=Y ";

        private static readonly ILantavoColorProfileProvider Profiles = new ProfileProvider();

        /// <summary>
        /// Runs the PostScript conversion with false and true for the two flags, out.icc as the
        /// given output profile and the shared provider. This way each test varies only the colour
        /// space, the setting and the fallback.
        /// </summary>
        private static string Postscript(LantavoColorManagementColorSpace colorSpace, LantavoIccSetting setting, LantavoColorManagementColorSpace fallback)
        {
            return LantavoGraphicsEngineParameterConverter.GetIccParameterForPostscript(colorSpace, setting, false, true, "out.icc", fallback, Profiles);
        }

        [Fact]
        public void PostscriptLabConvertsThroughLabProfile()
        {
            // The RGB profile id is unknown, so its file name is empty.
            var setting = new LantavoIccSetting
            {
                CmykInputProfileId = 1, RgbInputProfileId = 99, RenderingIntent = LantavoRenderingIntent.Perceptual, RgbUseEmbeddedProfile = true,
            };

            // The Lab target writes lab.icm with labu output and reverses the darkest-black and
            // grey-compensation flags of the CMYK tail. Setting RgbUseEmbeddedProfile turns the
            // RGB override into icc_embedded_or_file.
            Assert.Equal(
                "/icc_cmyk=cmyk.icc /icc_rgb= /intent=perceptual /find_darkest_black=N /compensate_grey=Y /icc_out=lab.icm /do_icc=Y /output=labu " +
                "/icc_override=icc_embedded_or_file /icc_cmyk_override=icc_file_always ",
                LantavoGraphicsEngineParameterConverter.GetIccParameterForPostscript(
                    LantavoColorManagementColorSpace.Lab, setting, true, false, "out.icc", LantavoColorManagementColorSpace.Cmyk, Profiles));
        }

        /// <summary>
        /// RGB only switches colour management off. CMYK with GCR also names an output taken from
        /// the fallback: cmyk for CMYK, lab for Lab, and rgb for a CMYK-with-GCR fallback.
        /// </summary>
        [Theory]
        [InlineData(LantavoColorManagementColorSpace.Rgb, LantavoColorManagementColorSpace.Cmyk, "/do_icc=N ")]
        [InlineData(LantavoColorManagementColorSpace.CmykGcr, LantavoColorManagementColorSpace.Cmyk, "/do_icc=N /output=cmyk ")]
        [InlineData(LantavoColorManagementColorSpace.CmykGcr, LantavoColorManagementColorSpace.Lab, "/do_icc=N /output=lab ")]
        [InlineData(LantavoColorManagementColorSpace.CmykGcr, LantavoColorManagementColorSpace.CmykGcr, "/do_icc=N /output=rgb ")]
        public void PostscriptRgbAndCmykGcrSwitchColorManagementOff(
            LantavoColorManagementColorSpace colorSpace, LantavoColorManagementColorSpace fallback, string expected)
        {
            Assert.Equal(expected, Postscript(colorSpace, new LantavoIccSetting { CmykInputProfileId = 1 }, fallback));
        }

        // With a CMYK fallback the given output profile is the target; otherwise the CMYK input profile
        // is, and the output is forced to cmyk.
        [Theory]
        [InlineData(true, false, false, false, false, false, false,
            "/icc_cmyk=cmyk.icc /icc_out=out.icc /output=cmyk /icc_rgb=rgb.icc " + CmykTail +
            "/use_kip_device=Y /icc_override=icc_file_always /icc_cmyk_override=icc_file_always ")]
        [InlineData(true, true, true, true, true, true, false,
            "/arg_extra=\"-sDefaultCMYKProfile=out.icc\"/arg_extra=\"-sPostRenderProfile=out.icc\"/arg_extra=\"-dUsePDFX3Profile=0\"" +
            "/output=cmyk /icc_rgb=rgb.icc " + CmykTail +
            "/use_kip_spot_device=Y /arg_extra=\"-dUseFastColor=true\"/icc_override=icc_embedded_or_file /icc_cmyk_override=icc_file_always ")]
        [InlineData(false, false, false, false, false, false, true,
            "/icc_cmyk=cmyk.icc /icc_out=cmyk.icc /output=cmyk /icc_rgb=rgb.icc " + CmykTail +
            "/use_kip_device=Y /icc_override=icc_file_always /icc_cmyk_override=icc_embedded_or_file ")]
        [InlineData(false, true, true, false, false, false, false,
            "/arg_extra=\"-sDefaultCMYKProfile=cmyk.icc\"/arg_extra=\"-sPostRenderProfile=cmyk.icc\"/arg_extra=\"-dUsePDFX3Profile=0\"" +
            "/output=cmyk /icc_rgb=rgb.icc " + CmykTail +
            "/use_kip_device=Y /icc_override=icc_file_always /icc_cmyk_override=icc_file_always ")]
        public void PostscriptCmykFlags(
            bool fallbackCmyk, bool disableDeviceCmyk, bool useX3, bool overprint, bool fastColor, bool rgbEmbedded, bool cmykEmbedded, string expected)
        {
            // Where DisableColorManagementForDeviceCmyk and UseX3Profile are set, the /icc_cmyk
            // and /icc_out entries become -s and -d arguments that carry the same target profile
            // plus -dUsePDFX3Profile=0. The row that also sets overprint and fast colour picks the
            // spot device and adds -dUseFastColor=true, and each embedded flag that is set turns
            // its own override into icc_embedded_or_file.
            var setting = new LantavoIccSetting
            {
                CmykInputProfileId = 1,
                RgbInputProfileId = 2,
                DisableColorManagementForDeviceCmyk = disableDeviceCmyk,
                UseX3Profile = useX3,
                EnableOverprint = overprint,
                UseFastColor = fastColor,
                RgbUseEmbeddedProfile = rgbEmbedded,
                CmykUseEmbeddedProfile = cmykEmbedded,
            };
            // Lab serves as the non-CMYK fallback, so the CMYK input profile becomes the target.
            var fallback = fallbackCmyk ? LantavoColorManagementColorSpace.Cmyk : LantavoColorManagementColorSpace.Lab;

            Assert.Equal(expected, Postscript(LantavoColorManagementColorSpace.Cmyk, setting, fallback));
        }

        [Fact]
        public void PostscriptUnsupportedColorSpaceThrows()
        {
            // A value outside the enum, such as 99, is rejected with an ArgumentException.
            Assert.Throws<ArgumentException>(
                () => Postscript((LantavoColorManagementColorSpace)99, new LantavoIccSetting(), LantavoColorManagementColorSpace.Cmyk));
        }

        [Theory]
        [InlineData(LantavoColorManagementColorSpace.Lab, LantavoRenderingIntent.RelativeColorimetric, "relative")]
        [InlineData(LantavoColorManagementColorSpace.Cmyk, LantavoRenderingIntent.AbsoluteColorimetric, "absolute")]
        [InlineData(LantavoColorManagementColorSpace.Lab, LantavoRenderingIntent.Perceptual, "perceptual")]
        [InlineData(LantavoColorManagementColorSpace.Cmyk, LantavoRenderingIntent.Saturation, "saturation")]
        public void RasterConvertsLabAndCmykToLabWithTheMappedIntent(LantavoColorManagementColorSpace colorSpace, LantavoRenderingIntent intent, string intentValue)
        {
            // Id 7 is unknown to the provider, so /icc_cmyk= stays empty. Lab and CMYK input give
            // the same Lab conversion, and only the intent word changes: RelativeColorimetric
            // becomes relative, AbsoluteColorimetric becomes absolute, and Perceptual and
            // Saturation keep their names in lower case.
            var setting = new LantavoIccSetting { CmykInputProfileId = 7, RgbInputProfileId = 2, RenderingIntent = intent };

            Assert.Equal(
                "/icc=(/icc_cmyk= /icc_rgb=rgb.icc /icc_lab=lab.icm /output=labu /icc_out=lab.icm /intent=" + intentValue +
                " /find_darkest_black=Y /compensate_grey=N /render_intent_by_icm=Y  /ignore_missing) ",
                LantavoGraphicsEngineParameterConverter.GetIccParameterForRaster(colorSpace, setting, false, true, Profiles));
        }

        [Theory]
        [InlineData(LantavoColorManagementColorSpace.Rgb)]
        [InlineData(LantavoColorManagementColorSpace.CmykGcr)]
        public void RasterOtherColorSpacesGiveNoIccSetup(LantavoColorManagementColorSpace colorSpace)
        {
            // RGB and CMYK with GCR produce no raster ICC part at all, not even an empty /icc=().
            Assert.Equal(
                string.Empty,
                LantavoGraphicsEngineParameterConverter.GetIccParameterForRaster(colorSpace, new LantavoIccSetting { CmykInputProfileId = 1 }, false, true, Profiles));
        }

        /// <summary>
        /// Answers profile lookups from a fixed dictionary instead of a real profile list.
        /// </summary>
        private sealed class ProfileProvider : ILantavoColorProfileProvider
        {
            private readonly Dictionary<long, LantavoColorProfileListEntry> profiles = new Dictionary<long, LantavoColorProfileListEntry>
            {
                { 1, new LantavoColorProfileListEntry { FileName = "cmyk.icc" } },
                { 2, new LantavoColorProfileListEntry { FileName = "rgb.icc" } },
            };

            public LantavoColorProfileListEntry FindActiveListEntryById(long id)
            {
                // For an unknown id, TryGetValue leaves profile at its default of null, and that
                // null is returned as the lookup result.
                this.profiles.TryGetValue(id, out var profile);
                return profile;
            }
        }
    }
}
