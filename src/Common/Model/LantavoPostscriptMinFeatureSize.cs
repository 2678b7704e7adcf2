namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Smallest feature kept when black-and-white output is enhanced.
    /// </summary>
    public enum LantavoPostscriptMinFeatureSize
    {
        Off,
        Small,
        Medium,
        Large
    }
}
