using JetBrains.Annotations;

namespace De.Lantavo.GraphicsEngine
{
    using System;

    /// <summary>
    /// Custom EventArgs that can host an arbitrary result object, which is result of a graphics engine method.
    /// </summary>
    public class LantavoExecutingCommandEventArgs : LantavoExecutingCommandBaseEventArgs
    {
        /// <summary>
        /// Gets the result of the graphics engine method call.
        /// </summary>
        public object Result { get; private set; }

        /// <summary>
        /// Gets the log file.
        /// </summary>
        public string LogFile
        {
            get
            {
                // Guards against a null Command, which the base constructor allows despite its
                // annotation.
                if (this.Command == null)
                {
                    return string.Empty;
                }

                return this.Command.LogFile;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoExecutingCommandEventArgs"/> class.
        /// </summary>
        /// <param name="command">
        /// Executed command that completes or cancels execution.
        /// </param>
        /// <param name="result">
        /// The result.
        /// </param>        
        public LantavoExecutingCommandEventArgs([NotNull] LantavoGffCommand command, object result)
            : base(command)
        {            
            // The result is left untyped, so the consumer must cast it according to the command
            // type.
            this.Result = result;
        }
    }
}
