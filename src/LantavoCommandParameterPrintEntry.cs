namespace De.Lantavo.GraphicsEngine
{
    using System;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    using JetBrains.Annotations;

    /// <summary>
    /// Input for a single print entry 
    /// </summary>
    [Serializable]
    public class LantavoCommandParameterPrintEntry
    {
        /// <summary>
        /// Gets the complete input setup for this print entry.
        /// </summary>
        public string InputSetup { get; private set; }

        /// <summary>
        /// Gets the print position in pixels to render this print object to. The origin
        /// is the upper left corner.
        /// </summary>
        public LantavoPixelPosition PrintPosition { get; private set; }

        /// <summary>
        /// Gets the print object id. used for context during print.
        /// </summary>
        public long PrintObjectId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoCommandParameterPrintEntry"/> class.
        /// </summary>
        /// <param name="inputSetup">
        /// The input setup for this print entry.
        /// </param>
        /// <param name="printObject">
        /// Print object to print. Must not submit null!
        /// </param>
        public LantavoCommandParameterPrintEntry([NotNull] string inputSetup, [NotNull] LantavoPrintObject printObject)
        {
            // ReSharper disable once ExceptionNotDocumentedOptional
            if (printObject == null)
            {
                // Fails fast because the position and id below are read from the print object. The
                // input setup is not checked and may be stored as null.
                throw new ArgumentNullException(LantavoNewToolsPortable.GetMemberName(() => printObject));
            }

            this.InputSetup = inputSetup;
            this.PrintObjectId = printObject.Id;
            // The millimetre position is converted to pixels once, at the print object's own
            // resolution, so later changes to the print object do not move this entry.
            this.PrintPosition = LantavoGraphicsEngineParameterConverter.ConvertMillimeterToPixel(printObject.PrintPosition, printObject.PrintResolution);
        }       
    }
}
