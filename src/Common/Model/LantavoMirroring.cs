namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Mirroring of the output raster.
    /// </summary>
    public enum LantavoMirroring
    {
        Auto,
        Mirrored
    }
}
