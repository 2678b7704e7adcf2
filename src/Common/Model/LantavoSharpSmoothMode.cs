namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Mode of the sharp/smooth filter.
    /// </summary>
    public enum LantavoSharpSmoothMode
    {
        Off,
        FixedSharp,
        FixedSmooth,
        Auto
    }
}
