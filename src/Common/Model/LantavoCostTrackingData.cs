namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Cost data of a printed object, as the engine reports it.
    /// </summary>
    [Serializable]
    public class LantavoCostTrackingData
    {
    }
}
