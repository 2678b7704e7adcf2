namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Minimum line width of PostScript output.
    /// </summary>
    public enum LantavoPostscriptMinLineWidth
    {
        NotSet,
        Min33,
        Min50,
        Min100
    }
}
