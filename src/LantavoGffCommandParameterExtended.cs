namespace De.Lantavo.GraphicsEngine
{
    using System;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Extension of 'Core' command parameter object, that contains the required
    /// parameter to call some sort of 'GetGraphicsData' method. Used by executing commands
    /// for <see cref="LantavoGffCommandType.PreviewGeneration"/> and
    /// <see cref="LantavoGffCommandType.HistogramGeneration"/>.
    /// </summary>
    public class LantavoGffCommandParameterExtended : LantavoGffCommandParameter
    {
        /// <summary>
        /// Gets file to process with the graphics engine.
        /// </summary>
        public string InputFile { get; protected set; }

        /// <summary>
        /// Gets d_format (file_type) of the file to process.
        /// </summary>
        public LantavoFileType FileType { get; protected set; }

        /// <summary>
        /// Gets the image data format (The m_format format of the raster image to process (tif, bmp).
        /// </summary>
        public LantavoImageDataFormat ImageDataFormat { get; protected set; }

        /// <summary>
        /// Gets the page index.
        /// </summary>
        public int PageIndex { get; protected set; }

        /// <summary>
        /// Gets the rectangle that defines the area to crop in millimeter.
        /// </summary>
        public LantavoMillimeterRectangle Rectangle { get; protected set; }

        /// <summary>
        /// Gets the selected <see cref="LantavoResolution"/> instance that is used to render the preview.
        /// </summary>
        public LantavoResolution Resolution { get; protected set; }

        /// <summary>
        /// Gets the hpgl setting.
        /// </summary>
        public LantavoHpglSetting HpglSetting { get; protected set; }

        /// <summary>
        /// Gets the ps setting.
        /// </summary>
        public LantavoPsSetting PsSetting { get; protected set; }
        
        /// <summary>
        /// Gets the file format setting.
        /// </summary>
        public LantavoFileFormatSetting FileFormatSetting { get; protected set; }

        /// <summary>
        /// Gets the color mode that is used.
        /// </summary>
        public LantavoColorMode ColorMode { get; protected set; }

        /// <summary>
        /// Gets the scan pass file cache. 
        /// </summary>
        public string ScanPassCache { get; protected set; }

        /// <summary>
        /// Gets the color space that is used 
        /// </summary>
        public LantavoColorManagementColorSpace ColorSpace { get; protected set; }

        /// <summary>
        /// Gets the ICC parameter as string.
        /// </summary>
        public string IccString { get; protected set; }

        /// <summary>
        /// Gets the filter parameter as string.
        /// </summary>
        public string FilterString { get; protected set; }

        /// <summary>
        /// Gets or sets event handler to be raised when data become available.
        /// </summary>
        public EventHandler<LantavoExecutingCommandGraphicsDataEventArgs> DataReceivedEventHandler { get; set; }

        /// <summary>
        /// Gets or sets the event handler to be raised when raw data are available.
        /// </summary>
        public EventHandler<LantavoExecutingCommandGraphicsDataInitEventArgs> DataInitEventHandler { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterExtended"/> class.
        /// </summary>
        /// <param name="commandType">
        /// Type of the execution Command.
        /// </param>
        /// <param name="commandPriority">
        /// Execution priority. 
        /// </param>
        /// <param name="inputFile">
        /// File to process with the graphics engine.
        /// </param>
        /// <param name="fileType">
        /// D_format (file_type) of the file to process.
        /// </param>
        /// <param name="colorSpace">
        /// The color space.
        /// </param>
        /// <param name="imageDataFormat">
        /// The image data format (The m_format format of the raster image to process (tif, bmp).
        /// </param>
        /// <param name="pageIndex">
        /// Page index to process.
        /// </param>
        /// <param name="rectangle">
        /// Rectangle that defines the area to crop in millimeter.
        /// </param>
        /// <param name="resolution">
        /// <see cref="LantavoResolution"/> instance that is used to render the preview.
        /// </param>
        /// <param name="tag">
        /// Custom object that can be used to identify the command.
        /// </param>
        /// <param name="progressEventHandler">
        /// Event handler that is informed about progress.
        /// </param>
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameterExtended(
            LantavoGffCommandType commandType,
            LantavoGffCommandPriority commandPriority,
            string inputFile,
            LantavoFileType fileType,
            LantavoColorManagementColorSpace colorSpace,
            LantavoImageDataFormat imageDataFormat,
            int pageIndex,
            LantavoMillimeterRectangle rectangle,
            LantavoResolution resolution,
            object tag,
            EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
            : base(commandType, commandPriority, tag, progressEventHandler)
        {
            // Resolution and rectangle are required because the rendering consumers use them. The
            // other arguments pass through unchecked.
            if (resolution == null)
            {
                throw new ArgumentNullException(LantavoNewToolsPortable.GetMemberName(() => resolution));
            }

            if (rectangle == null)
            {
                throw new ArgumentNullException(LantavoNewToolsPortable.GetMemberName(() => rectangle));
            }

            // HpglSetting, PsSetting, FileFormatSetting, IccString and FilterString are left null
            // here. Subclasses that need them must set them themselves.
            this.InputFile = inputFile;
            this.FileType = fileType;
            this.ImageDataFormat = imageDataFormat;
            this.PageIndex = pageIndex;
            this.Rectangle = rectangle;
            this.Resolution = resolution;
            // True colour is the default, and only the tile preview subclass overrides it.
            this.ColorMode = LantavoColorMode.ColorTrueColor;
            this.ColorSpace = colorSpace;
            // Empty rather than null, so that consumers can treat the value as "no scan cache"
            // without a null check.
            this.ScanPassCache = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterExtended"/> class.
        /// </summary>
        /// <param name="commandType">
        /// Type of the execution Command.
        /// </param>
        /// <param name="commandPriority">
        /// Execution priority. 
        /// </param>
        /// <param name="colorSpace">
        /// The color space.
        /// </param>
        /// <param name="tag">
        /// Custom object that can be used to identify the command.
        /// </param>
        /// <param name="progressEventHandler">
        /// Event handler that is informed about progress.
        /// </param>
        [LantavoTraceEntryExitAttribute]
        protected LantavoGffCommandParameterExtended(LantavoGffCommandType commandType, LantavoGffCommandPriority commandPriority, LantavoColorManagementColorSpace colorSpace, object tag, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
            : base(commandType, commandPriority, tag, progressEventHandler)
        {
            // This constructor is for subclasses that fill in the input file, rectangle and
            // resolution themselves. It does not validate them, so the subclass must.
            this.ColorMode = LantavoColorMode.ColorTrueColor;
            this.ColorSpace = colorSpace;
            this.ScanPassCache = string.Empty;
        }
    }
}
