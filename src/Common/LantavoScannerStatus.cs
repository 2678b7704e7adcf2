namespace De.Lantavo.Common
{
    using System;

    /// <summary>
    /// Status reported by the scanner.
    /// </summary>
    [Serializable]
    public class LantavoScannerStatus
    {
    }
}
