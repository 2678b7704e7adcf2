namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Where a stamp image sits relative to its text.
    /// </summary>
    public enum LantavoTextImagePlacement
    {
        ImageLeftToText,
        ImageBelowText,
        ImageRightToText,
        ImageAboveText,
        ImageCenteredOverText
    }
}
