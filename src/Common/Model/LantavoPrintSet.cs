namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Print set that a separated page belongs to.
    /// </summary>
    [Serializable]
    public class LantavoPrintSet
    {
    }
}
