namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// How the engine clamps RGB values after sharpening or smoothing.
    /// </summary>
    public enum LantavoClampRgb
    {
        Clip,
        Scale,
        Simple
    }
}
