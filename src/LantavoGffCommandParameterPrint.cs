namespace De.Lantavo.GraphicsEngine
{
    using System;
    using System.Collections.Generic;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Wrapper for RunGffToFinalPrintCommand executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterPrint : LantavoGffCommandParameter
    {
        /// <summary>
        /// Gets the engine call input.
        /// </summary>
        public ICollection<LantavoCommandParameterPrintEntry> EngineCallInput { get; private set; }

        /// <summary>
        /// Gets the engine call output.
        /// </summary>
        public string EngineCallOutput { get; private set; }

        /// <summary>
        /// Gets the cost tracking event handler.
        /// </summary>
        public EventHandler<LantavoExecutingCommandCostTrackingEventArgs> CostTrackingEventHandler { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterPrint"/> class.
        /// </summary>
        /// <param name="commandPriority">
        /// The command Priority.
        /// </param>
        /// <param name="inputEntries">
        /// The input entries.
        /// </param>
        /// <param name="outputSetup">
        /// The output setup.
        /// </param>
        /// <param name="tag">
        /// The tag.
        /// </param>
        /// <param name="costTrackingEventHandler">
        /// The cost tracking event handler.
        /// </param>
        /// <param name="progressEventHandler">
        /// The progress event handler.
        /// </param>        
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameterPrint(
            LantavoGffCommandPriority commandPriority,
            ICollection<LantavoCommandParameterPrintEntry> inputEntries,
            string outputSetup,            
            object tag,
            EventHandler<LantavoExecutingCommandCostTrackingEventArgs> costTrackingEventHandler,
            EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
            : base(LantavoGffCommandType.Print, commandPriority, tag, progressEventHandler)
        {

            // EngineCallInput is used as a collection, so null is rejected. An empty collection is
            // accepted.
            if (inputEntries == null)
            {

                throw new ArgumentNullException(LantavoNewToolsPortable.GetMemberName(() => inputEntries));
            }

            // The caller's collection is stored by reference, not copied. Later changes to it are
            // visible to the command.
            this.EngineCallInput = inputEntries;
            this.EngineCallOutput = outputSetup;
            this.CostTrackingEventHandler = costTrackingEventHandler;
        }
    }
}
