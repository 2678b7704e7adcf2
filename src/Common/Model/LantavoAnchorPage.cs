namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Corner or edge of the page that a stamp is anchored to.
    /// </summary>
    public enum LantavoAnchorPage
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
