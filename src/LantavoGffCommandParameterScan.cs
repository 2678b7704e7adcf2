using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine
{
    using System;

    /// <summary>
    /// Wrapper for RunGffScanCommand executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterScan : LantavoGffCommandParameter
    {
        /// <summary>
        /// Gets the scanner parameter.
        /// </summary>
        public string ScannerParameter { get; private set; }

        /// <summary>
        /// Gets the engine call output.
        /// </summary>
        public string EngineCallOutput { get; private set; }

        /// <summary>
        /// Gets the width of the preview data.
        /// </summary>
        public uint PreviewDataWidth { get; private set; }

        /// <summary>
        /// Gets a value indicating whether it's a scan pass for the merge job.
        /// </summary>
        public bool IsMainScan { get; private set; }

        /// <summary>
        /// Gets the event handler to be raised when data become available.
        /// </summary>
        public EventHandler<LantavoExecutingCommandGraphicsDataEventArgs> DataReceivedEventHandler { get; private set; }

        /// <summary>
        /// Gets the event handler to be raised when raw data are available.
        /// </summary>
        public EventHandler<LantavoExecutingCommandGraphicsDataInitEventArgs> DataInitEventHandler { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterScan" /> class.
        /// </summary>
        /// <param name="commandPriority">
        /// The command Priority.
        /// </param>
        /// <param name="scannerParameter">
        /// The scanner Parameter.
        /// </param>
        /// <param name="engineCallOutput">
        /// The engine Call Output.
        /// </param>
        /// <param name="tag">
        /// The tag.
        /// </param>
        /// <param name="progressEventHandler">
        /// The progress Event Handler.
        /// </param>
        /// <param name="dataWidth">
        /// The data Width.
        /// </param>
        /// <param name="dataInitEventHandler">
        /// The data Init Event Handler.
        /// </param>
        /// <param name="dataReceivedEventHandler">
        /// The data Received Event Handler.
        /// </param>
        /// <param name="isMainScan">
        /// The is Main Scan.
        /// </param>
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameterScan(
            LantavoGffCommandPriority commandPriority, 
            string scannerParameter, 
            string engineCallOutput, 
            object tag,
            EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, 
            uint dataWidth, 
            EventHandler<LantavoExecutingCommandGraphicsDataInitEventArgs> dataInitEventHandler, 
            EventHandler<LantavoExecutingCommandGraphicsDataEventArgs> dataReceivedEventHandler,
            bool isMainScan)
            : base(LantavoGffCommandType.Scan, commandPriority, tag, progressEventHandler)
        {           
            // Only stores its arguments. No check is made on dataWidth, the handlers or the
            // strings.
            this.PreviewDataWidth = dataWidth;
            this.DataInitEventHandler = dataInitEventHandler;
            this.DataReceivedEventHandler = dataReceivedEventHandler;
            this.ScannerParameter = scannerParameter;
            this.EngineCallOutput = engineCallOutput;
            this.IsMainScan = isMainScan;
        }
    }
}
