namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Anti-aliasing of PostScript text and graphics; the value is the number of alpha bits.
    /// </summary>
    public enum LantavoPostscriptAntiAliasingMode
    {
        Quick = 2
    }
}
