namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Entry of the colour profile list.
    /// </summary>
    public class LantavoColorProfileListEntry
    {
        /// <summary>
        /// Gets or sets the file name of the profile.
        /// </summary>
        public string FileName { get; set; }
    }
}
