namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// How a stamp is merged into the page.
    /// </summary>
    public enum LantavoStampMergingMethod
    {
        MergeTransparent,
        OverlayWhiteAsTransparent
    }
}
