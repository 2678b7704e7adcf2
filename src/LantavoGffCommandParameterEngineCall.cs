using System;

using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Parameter wrapper for RunGffCommand, RunGffToHpglCommand, RunGffToImageCommand and RunGffToPsCommand executable.
    /// </summary>
    public class LantavoGffCommandParameterEngineCall : LantavoGffCommandParameter
    {
        /// <summary>
        /// Gets the engine call input.
        /// </summary>
        public string EngineCallInput { get; private set; }

        /// <summary>
        /// Gets the engine call output.
        /// </summary>
        public string EngineCallOutput { get; private set; }

        /// <summary>
        /// Only stores its arguments. The command type is chosen by the caller, and neither the
        /// input nor the output string is checked.
        /// </summary>
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameterEngineCall(
            LantavoGffCommandType commandType, 
            LantavoGffCommandPriority commandPriority, 
            string engineCallInput, 
            string engineCallOutput, 
            object tag, 
            EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)            
            : base(commandType, commandPriority, tag, progressEventHandler)
        {
            // Both strings are passed to the engine unchanged.
            this.EngineCallInput = engineCallInput;
            this.EngineCallOutput = engineCallOutput;
        }
    }
}
