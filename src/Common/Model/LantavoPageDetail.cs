namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Details of one page of an input file.
    /// </summary>
    [Serializable]
    public class LantavoPageDetail
    {
        /// <summary>
        /// Gets or sets the index of the page within its file.
        /// </summary>
        public int PageIndex { get; set; }
    }
}
