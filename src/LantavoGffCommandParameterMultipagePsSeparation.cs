using System;

using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Wrapper for multipage PS separation executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterMultipagePsSeparation : LantavoGffCommandParameter
    {
        /// <summary>
        /// Gets the input of the engine call.
        /// </summary>
        public string EngineCallInput { get; private set; }

        /// <summary>
        /// Gets the output of the engine call.
        /// </summary>
        public string EngineCallOutput { get; private set; }

        /// <summary>
        /// Gets the event handler to be raised when a page is separated.
        /// </summary>
        public EventHandler<LantavoMultipagePsEventArgs> PageSeparatedEventHandler { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterMultipagePsSeparation"/> class.
        /// </summary>
        /// <param name="commandType">
        /// The command type.
        /// </param>
        /// <param name="commandPriority">
        /// Execution priority. 
        /// </param>
        /// <param name="engineCallInput">
        /// The engine call input.
        /// </param>
        /// <param name="engineCallOutput">
        /// The engine call output.
        /// </param>
        /// <param name="tag">
        /// Custom object that can be used to identify the command.
        /// </param>
        /// <param name="pageSeparatedEventHandler">
        /// Event handler that is informed about separated pages.
        /// </param>
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameterMultipagePsSeparation(
            LantavoGffCommandType commandType,
            LantavoGffCommandPriority commandPriority,            
            string engineCallInput,
            string engineCallOutput,            
            object tag,
            EventHandler<LantavoMultipagePsEventArgs> pageSeparatedEventHandler)
            : base(commandType, commandPriority, tag, null)
        {
            // The progress handler is always null for this command. Page events arrive through
            // PageSeparatedEventHandler instead.
            this.EngineCallInput = engineCallInput;
            this.EngineCallOutput = engineCallOutput;            
            this.PageSeparatedEventHandler = pageSeparatedEventHandler;
        }
    }
}
