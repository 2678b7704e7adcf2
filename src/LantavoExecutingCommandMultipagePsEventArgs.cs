namespace De.Lantavo.GraphicsEngine
{
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Custom EventArgs with information about a newly extracted PS file part.
    /// </summary>
    public class LantavoExecutingCommandMultipagePsEventArgs : LantavoExecutingCommandBaseEventArgs
    {
        /// <summary>
        /// Gets the path to the extracted (!) PS file part.
        /// </summary>
        public string PageFilePath { get; private set; }

        /// <summary>
        /// Gets the page index of the extracted (!) file part.
        /// </summary>
        public int PageIndex { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the command shall be interrupted. B-directional communication needed since Temp EventArgs.
        /// </summary>
        public bool DoInterrupt { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoExecutingCommandMultipagePsEventArgs"/> class.
        /// </summary>
        /// <param name="command">The 'command'.</param>
        /// <param name="pageFilePath">The path to the extracted PS file part.</param>
        /// <param name="pageIndex">The page index of the extracted file part.</param>
        public LantavoExecutingCommandMultipagePsEventArgs([NotNull] LantavoGffCommand command, string pageFilePath, int pageIndex)
            : base(command)
        {           
            // Neither the path nor the index is checked.
            this.PageFilePath = pageFilePath;
            this.PageIndex = pageIndex;
            // Starts false. A handler may set it to ask that separation stop, and the raiser reads
            // it after the event returns.
            this.DoInterrupt = false;
        }
    }
}
