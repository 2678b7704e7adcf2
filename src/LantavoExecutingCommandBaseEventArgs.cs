namespace De.Lantavo.GraphicsEngine
{
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Custom EventArgs with information about a progress relative to <see cref="LantavoGffCommand"/> object.
    /// </summary>
    public abstract class LantavoExecutingCommandBaseEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the associated command.
        /// </summary>
        public LantavoGffCommand Command { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoExecutingCommandBaseEventArgs"/> class.
        /// </summary>
        /// <param name="command">
        /// Executing command.
        /// </param>     
        protected LantavoExecutingCommandBaseEventArgs([NotNull] LantavoGffCommand command)
        {
            // The [NotNull] annotation is not enforced at run time, so Command may still be null.
            // LantavoExecutingCommandEventArgs.LogFile guards against this.
            this.Command = command;
        }
    }
}
