namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Kind of input file the engine reads.
    /// </summary>
    public enum LantavoFileType
    {
        Raster,
        CalRaster,
        Dwf,
        EngineeringDocument,
        Pdf,
        Hpgl2
    }
}
