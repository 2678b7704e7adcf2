namespace De.Lantavo.Common
{
    /// <summary>
    /// Status reported by the scanner.
    /// </summary>
    public class LantavoScannerStatus
    {
    }
}
