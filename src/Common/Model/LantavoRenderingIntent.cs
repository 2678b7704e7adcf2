namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// ICC rendering intent.
    /// </summary>
    public enum LantavoRenderingIntent
    {
        AbsoluteColorimetric,
        Perceptual,
        RelativeColorimetric,
        Saturation
    }
}
