namespace De.Lantavo.GraphicsEngine
{
    using System;

    using De.Lantavo.Common;

    /// <summary>
    /// Wrapper for DetectSize executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterSizeDetect : LantavoGffCommandParameter
    {        
        /// <summary>
        /// Gets the input file.
        /// </summary>
        public string InputFile { get; private set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Gets a value indicating whether result should contain additional information.
        /// </summary>
        public bool Extended { get; private set; }

        /// <summary>
        /// Gets the event handler to be raised when size detection is started.
        /// </summary>
        public EventHandler<LantavoFileDetailDetectEventArgs> SizeDetectInitEventHandler { get; private set; }

        /// <summary>
        /// Gets the event handler to be raised when size detection is finished.
        /// </summary>
        public EventHandler<LantavoFileDetailDetectEventArgs> SizeDetectFinishedEventHandler { get; private set; }

        /// <summary>
        /// Raised once for each page result, in addition to the file-level init and finished
        /// handlers.
        /// </summary>
        public EventHandler<LantavoPageDetailDetectEventArgs> SizeDetectPageFinishedEventHandler { get; private set; }

        /// <summary>
        /// The value is stored but not used in ToString.
        /// </summary>
        public bool DetectColor { get; private set; }

        /// <summary>
        /// No progress handler is passed. Feedback comes only through the three detection handlers.
        /// </summary>
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameterSizeDetect(
            LantavoGffCommandPriority commandPriority, 
            string inputFile, 
            bool extended,
            bool detectColor,
            object tag,
            EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectInitEventHandler,
            EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectFinishedEventHandler,
            EventHandler<LantavoPageDetailDetectEventArgs> sizeDetectPageFinishedEventHandler)
            : base(LantavoGffCommandType.FileSizeDetection, commandPriority, tag, null)
        {
            this.InputFile = inputFile;
            // The password is always empty. No constructor or setter accepts one.
            this.Password = string.Empty;
            this.Extended = extended;
            this.SizeDetectInitEventHandler = sizeDetectInitEventHandler;
            this.SizeDetectFinishedEventHandler = sizeDetectFinishedEventHandler;
            this.SizeDetectPageFinishedEventHandler = sizeDetectPageFinishedEventHandler;
            this.DetectColor = detectColor;
        }

        /// <summary>
        /// Generate current state as string.
        /// </summary>
        /// <returns>
        /// The state as string.
        /// </returns>
        public override string ToString()
        {
            // The password is written into the state string. DetectColor is not included.
            return "InputFile=" + this.InputFile + ", Password=" + this.Password + ", Extended=" + this.Extended;
        }
    }
}
