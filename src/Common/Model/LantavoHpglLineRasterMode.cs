namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// How HPGL lines are rendered.
    /// </summary>
    public enum LantavoHpglLineRasterMode
    {
        Raster,
        Vector
    }
}
