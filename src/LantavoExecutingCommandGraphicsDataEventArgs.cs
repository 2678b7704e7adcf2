namespace De.Lantavo.GraphicsEngine
{
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Custom EventArgs that host arbitrary processed graphics data and end of data statements.
    /// </summary>
    public class LantavoExecutingCommandGraphicsDataEventArgs : LantavoExecutingCommandBaseEventArgs
    {
        /// <summary>
        /// Gets the current graphics data.
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the end of the data is reached.
        /// </summary>
        public bool EndOfData { get; set; }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoExecutingCommandGraphicsDataEventArgs"/> class.
        /// </summary>
        /// <param name="command">
        /// The executing command.
        /// </param>
        /// <param name="data">
        /// The current graphics data.
        /// </param>
        /// <param name="endOfData">
        /// A value indicating whether the whole data are available.
        /// </param>        
        public LantavoExecutingCommandGraphicsDataEventArgs([NotNull] LantavoGffCommand command, byte[] data, bool endOfData)
            : base(command)
        {           
            // The array is stored by reference, so the raiser must not reuse the buffer while
            // handlers can still read it.
            this.Data = data;
            // EndOfData is settable, so a handler can change it before the raiser reads it again.
            this.EndOfData = endOfData;
        }
    }
}
