namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Format of a raster image file.
    /// </summary>
    public enum LantavoImageDataFormat
    {
        AutoDetect,
        Bmp,
        Gif,
        Jpeg,
        Jpeg2000,
        Tiff,
        TiffCal,
        Iff,
        Tga,
        Pcx,
        Kodak,
        Png,
        Ldf
    }
}
