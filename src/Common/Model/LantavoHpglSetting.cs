namespace De.Lantavo.Common.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Reader settings for HPGL files.
    /// </summary>
    public class LantavoHpglSetting
    {
        /// <summary>
        /// Gets or sets how lines are rendered.
        /// </summary>
        public LantavoHpglLineRasterMode LineRasterMode { get; set; }

        /// <summary>
        /// Gets or sets how RTL raster data is handled.
        /// </summary>
        public LantavoHpglRtlRasterMode RtlRasterMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether overlapping pens merge.
        /// </summary>
        public bool Merge { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pen colours come from the file.
        /// </summary>
        public bool PenColorByFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pen widths come from the file.
        /// </summary>
        public bool PenWidthByFile { get; set; }

        /// <summary>
        /// Gets or sets the pens used where the file does not set them.
        /// </summary>
        public List<LantavoHpglPen> HpglPens { get; set; } = new List<LantavoHpglPen>();

        /// <summary>
        /// Gets or sets a value indicating whether near-solid fills snap to solid.
        /// </summary>
        public bool SnapToSolid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether photo raster mode is used.
        /// </summary>
        public bool UsePhotoRasterMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether line ends are round.
        /// </summary>
        public bool UseRoundEndCappings { get; set; }

        /// <summary>
        /// Gets or sets the raster density.
        /// </summary>
        public double RasterDensity { get; set; }

        /// <summary>
        /// Gets or sets the line width offset in pixels.
        /// </summary>
        public double LineWidthCompensation { get; set; }

        /// <summary>
        /// Gets or sets the legacy plotter option string, such as "-G50,30 -k".
        /// </summary>
        public string AdditionalParameter { get; set; }
    }
}
