using System;

using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine
{
    using JetBrains.Annotations;

    /// <summary>
    /// Wrapper for scanning executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterScanner : LantavoGffCommandParameter
    {
        /// <summary>
        /// Gets the scanner command.
        /// </summary>
        public LantavoScannerCommand ScannerCommand { get; private set; }

        /// <summary>
        /// Gets the general parameter
        /// </summary>
        public string GeneralParameter { get; private set; }

        /// <summary>
        /// Gets the scanner parameter
        /// </summary>
        public string ScannerParameter { get; private set; }

        /// <summary>
        /// Gets the job parameter
        /// </summary>
        public string JobParameter { get; private set; }

        /// <summary>
        /// Only stores its arguments. Validating the three setup strings is left to whoever
        /// consumes them, so any of them may be null here.
        /// </summary>
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameterScanner(
            LantavoGffCommandPriority commandPriority, 
            LantavoScannerCommand scannerCommand, 
            string generalParameter,
            string scannerParameter, 
            string jobParameter,
            object tag, 
            EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
            : base(LantavoGffCommandType.ScannerCommand, commandPriority, tag, progressEventHandler)
        {
            // Only the command is compared by IsScannerCommand on LantavoGffCommand. The three
            // setup strings play no part in that check.
            this.ScannerCommand = scannerCommand;
            this.GeneralParameter = generalParameter;
            this.ScannerParameter = scannerParameter;
            this.JobParameter = jobParameter;
        }
    }
}
