namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Dot form used to dither black-and-white PostScript output.
    /// </summary>
    public enum LantavoPostscriptDitherModeEx
    {
        Classic,
        Spot,
        ClassicMachineSupport,
        GravurePlus_128partial_128,
        GravurePlus_Staggered,
        GravurePlus_64partial_192,
        Direct4Print_Staggered,
        Direct4Print_Round,
        Direct4Print_Square
    }
}
