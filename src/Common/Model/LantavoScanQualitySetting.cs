namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Filter chains of a scan.
    /// </summary>
    public class LantavoScanQualitySetting
    {
        /// <summary>
        /// Gets or sets the chain for colour scans.
        /// </summary>
        public LantavoFilterChain FilterChainColor { get; set; }

        /// <summary>
        /// Gets or sets the chain for greyscale and black-and-white scans.
        /// </summary>
        public LantavoFilterChain FilterChainMono { get; set; }
    }
}
