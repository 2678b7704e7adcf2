/*
 * Provides shared test builders for resolutions, millimetre rectangles, colour points, a
 * monochrome filter chain, preview-tile command parameters and a fixed text stamp, plus expected
 * output fragments. Stamp and StampLabel work as a pair: the tests build a stamp with Stamp and
 * compare the generated label with StampLabel, passing in only the placement, angle, border and
 * the values they changed.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System.Collections.Generic;

    using De.Lantavo.Common.Model;

    /// <summary>
    /// Builders and expected pieces shared by several test classes.
    /// </summary>
    internal static class Samples
    {
        /// <summary>
        /// The snap-grey step that every RGB filter chain writes when its snap-grey values are all zero.
        /// </summary>
        public const string RgbSnapGreyDefault =
            "/shsm_jane=(/snap_to_grey=Y /sat_out_max=0 /sat_in_1=0 /sat_in_2=255 /sat_out_1=0 /sat_out_2=255 /gauss_width_um=0)\n";

        /// <summary>
        /// The gamma step that every RGB filter chain writes for the neutral gamma 1/1/1.
        /// </summary>
        public const string RgbGammaDefault = "/flt=(/create=(/no_clamp_bw_point /gamma=(/r=1 /g=1 /b=1) /gamma_is_cmy=N))\n";

        public static LantavoResolution Dpi(double horizontal, double vertical)
        {
            // Both axes are set separately, so tests can build the unequal 300/600 resolution and
            // the zero-dpi cases.
            return new LantavoResolution { HorizontalDpi = horizontal, VerticalDpi = vertical };
        }

        public static LantavoMillimeterRectangle Rectangle(double left, double top, double width, double height)
        {
            // Position and Size are written member by member, not replaced, so this relies on the
            // constructor having created both objects.
            var rectangle = new LantavoMillimeterRectangle();
            rectangle.Position.Left = left;
            rectangle.Position.Top = top;
            rectangle.Size.Width = width;
            rectangle.Size.Height = height;
            return rectangle;
        }

        public static LantavoFractionedColor Point(short value0, short value1, short value2, double fraction)
        {
            // Only three values go into the quad; the fraction is stored next to it on the
            // fractioned colour.
            return new LantavoFractionedColor { Value = new LantavoColorQuad(value0, value1, value2), Fraction = fraction };
        }

        public static LantavoFilterChain MonochromeChain()
        {
            var chain = new LantavoFilterChain();
            // In black/white scan mode these values appear as /despeckle_size=2
            // /despeckle_area_size=4. Invert adds /invert in both monochrome modes.
            chain.ModifyMonochrome.Despeckle = new LantavoDespeckleSetting { Active = true, FilterSize = 2, RelativeAreaSize = 4 };
            chain.ModifyMonochrome.Invert = true;
            return chain;
        }

        public static LantavoGffCommandParameterPreviewTiles Tiles(
            string inputFile,
            LantavoFileType fileType,
            LantavoColorManagementColorSpace colorSpace,
            LantavoColorMode colorMode,
            LantavoMillimeterRectangle rectangle,
            LantavoResolution resolution,
            string iccString = null,
            LantavoHpglSetting hpglSetting = null,
            LantavoPsSetting psSetting = null,
            LantavoFileFormatSetting fileFormatSetting = null,
            string scanPassCache = null,
            int pageIndex = 0)
        {
            // The same resolution object fills both resolution arguments. The call also passes
            // medium priority, an auto-detected data format, 100 and 100 for the two numeric
            // arguments and an empty tile list; the other arguments are passed through or left
            // null.
            return new LantavoGffCommandParameterPreviewTiles(
                LantavoGffCommandPriority.Medium, inputFile, fileType, colorSpace, LantavoImageDataFormat.AutoDetect, pageIndex,
                rectangle, null, 100, 100, new List<LantavoGffPreviewTile>(), resolution, null, resolution,
                null, iccString, hpglSetting, psSetting, fileFormatSetting, colorMode, scanPassCache);
        }

        /// <summary>
        /// A text stamp: bold and underlined 10 mm Arial, image above the text, borders top 1, left 2,
        /// bottom 3, right 4, angle 30, opacity 0.8, white as transparent, text scaled with the image.
        /// </summary>
        public static LantavoStampSetting Stamp(LantavoAnchorPage anchor)
        {
            return new LantavoStampSetting
            {
                TextContent = " Draft\r\nCopy ",
                TextFontFamily = "Arial",
                TextFontHeight = 10,
                TextFontIsBold = true,
                TextFontIsUnderline = true,
                ImageWidth = 20,
                ImageHeight = 10,
                TextImagePlacement = LantavoTextImagePlacement.ImageAboveText,
                TextImageHorizontalSpacing = 3,
                TextImageVerticalSpacing = 2,
                Anchor = anchor,
                Border = new LantavoMillimeterBorder { Top = 1, Left = 2, Bottom = 3, Right = 4 },
                Angle = 30,
                Opacity = 0.8,
                MergingMethod = LantavoStampMergingMethod.OverlayWhiteAsTransparent,
                ScaleWithImage = true,
            };
        }

        /// <summary>
        /// The label line of <see cref="Stamp"/> at scale 0.5: text, image and label border scaled by 0.5,
        /// the position borders not.
        /// </summary>
        public static string StampLabel(
            string placement, string angle, string border, string image = "", string color = "/r=0 /g=0 /b=0", string alpha = "0.8", int renderSizeLimit = 100)
        {
            // The tile preview tests pass 330 as the angle for the stamp's 30 and /x=0 /y=0 for
            // the top-left anchor. The defaults give black text, alpha 0.8 to match the stamp's
            // opacity, no image name and a render size limit of 100.
            return "/ng_label=(/text=Draft\u0001Copy /text_auto_cut /text_opt=(/line_break=1 /max_text_len=100 /use_char_height " +
                "/render_size_limit=" + renderSizeLimit + " /style=5 /font=Arial /color=(" + color + ")) " +
                "/angle=" + angle + " /rotate_opt=smooth=Y /rotate_transparent=N /distance_mm=1 /image_rel_to_text=(/x=center /y=bottom) " +
                "/n_image=" + image + " /image_width_mm=10 /image_height_mm=5 /image_anisotropic=Y /text_height_mm=5 /lbl_border_mm=(/all=0.25) " +
                "/rel_placement=(" + placement + ") /border_mm=(" + border + ") /compose_entry_opt=(/method=store_transparent_white) /alpha=" + alpha + ")\n";
        }
    }
}
