namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// How RTL raster data inside an HPGL file is handled.
    /// </summary>
    public enum LantavoHpglRtlRasterMode
    {
        Error,
        Ignore,
        Fill
    }
}
