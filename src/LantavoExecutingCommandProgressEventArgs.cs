namespace De.Lantavo.GraphicsEngine
{
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Custom EventArgs with information about a progress relative to <see cref="LantavoGffCommand"/> object.
    /// </summary>
    public class LantavoExecutingCommandProgressEventArgs : LantavoExecutingCommandBaseEventArgs
    {       
        /// <summary>
        /// Gets the current progress made.
        /// </summary>
        public double Progress { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the command shall be interrupted. Bi-directional communication needed since Temp EventArgs.
        /// </summary>
        public bool DoInterrupt{ get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoExecutingCommandProgressEventArgs"/> class.
        /// </summary>
        /// <param name="command">The 'command'.</param>
        /// <param name="progress">The progress.</param>
        /// <remarks>
        /// Recommended value range for progress parameter is 0.0 .. 1.0, but not enforced.
        /// </remarks>
        public LantavoExecutingCommandProgressEventArgs([NotNull] LantavoGffCommand command, double progress)
            : base(command)
        {           
            // No range check is made, so values outside 0..1 are passed through unchanged.
            this.Progress = progress;
            // Starts false. A handler may set it to true to request an interrupt, and the raiser
            // reads it back after the event returns.
            this.DoInterrupt = false;
        }
    }
}
