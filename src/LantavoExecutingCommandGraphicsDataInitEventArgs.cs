namespace De.Lantavo.GraphicsEngine
{
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Custom EventArgs that host arbitrary processed graphics data and end of data statements.
    /// </summary>
    public class LantavoExecutingCommandGraphicsDataInitEventArgs : LantavoExecutingCommandBaseEventArgs
    {
        /// <summary>
        /// Gets the graphics data format.
        /// </summary>
        public LantavoGraphicsDataFormat DataFormat { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoExecutingCommandGraphicsDataInitEventArgs"/> class.
        /// </summary>
        /// <param name="command">
        /// The executing command.
        /// </param>
        /// <param name="dataFormat">
        /// The graphics data format that could contain an uncertain height.
        /// </param>        
        public LantavoExecutingCommandGraphicsDataInitEventArgs([NotNull] LantavoGffCommand command, LantavoGraphicsDataFormat dataFormat)
            : base(command)
        {
            // Format details may still change. HeightUncertain signals that the final line count
            // is unknown, for example while a scan is streaming.
            this.DataFormat = dataFormat;
        }
    }
}
