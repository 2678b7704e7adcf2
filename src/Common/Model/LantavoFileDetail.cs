namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Details of an input file.
    /// </summary>
    [Serializable]
    public class LantavoFileDetail
    {
        /// <summary>
        /// Gets or sets the path of the file on this machine.
        /// </summary>
        public string LocalFileName { get; set; }
    }
}
