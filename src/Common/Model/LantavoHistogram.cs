namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Histogram of a rendered file.
    /// </summary>
    public class LantavoHistogram
    {
    }
}
