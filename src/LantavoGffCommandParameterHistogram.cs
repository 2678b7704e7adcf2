namespace De.Lantavo.GraphicsEngine
{    
    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Wrapper for calculate histogram executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterHistogram : LantavoGffCommandParameterExtended
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterHistogram"/> class.
        /// </summary>
        /// <param name="commandPriority">
        /// Execution priority. 
        /// </param>
        /// <param name="printObject">
        /// The s_printobject_temp.
        /// </param>
        /// <param name="resolution">
        /// <see cref="LantavoResolution"/> instance that is used to render the result.
        /// </param>
        /// <param name="tag">
        /// Custom object that can be used to identify the command.
        /// </param>       
        /// <param name="progressEventHandler">
        /// Event handler that should be informed about progress.
        /// </param>
        public LantavoGffCommandParameterHistogram(
            LantavoGffCommandPriority commandPriority, 
            LantavoPrintObject printObject, 
            LantavoResolution resolution, 
            object tag,
            System.EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
            : base(LantavoGffCommandType.HistogramGeneration, commandPriority, LantavoColorManagementColorSpace.ColorSpaceRgb, tag, progressEventHandler)
        {
            // Checked first because the fields below dereference printObject, CoreDetail and
            // PageDetail. A null CoreDetail or PageDetail still throws NullReferenceException.
            if (printObject == null)
            {
                throw new System.ArgumentNullException(LantavoNewToolsPortable.GetMemberName(() => printObject));
            }

            if (resolution == null)
            {
                throw new System.ArgumentNullException(LantavoNewToolsPortable.GetMemberName(() => resolution));
            }

            // The input file, format, page and crop area are all taken from the print object, so
            // the histogram matches what that object renders.
            this.InputFile = printObject.CoreDetail.LocalFileName;
            this.FileType = printObject.FileType;
            this.ImageDataFormat = printObject.ImageDataFormat;
            this.PageIndex = printObject.PageDetail.PageIndex;
            this.Rectangle = printObject.AreaRectangle;               
            this.Resolution = resolution;
            // Empty strings mean no ICC or filter step, unlike the base class, which leaves them
            // null.
            this.IccString = string.Empty;
            this.FilterString = string.Empty;            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterHistogram"/> class.
        /// </summary>
        /// <param name="commandPriority">
        /// Execution priority. 
        /// </param>
        /// <param name="inputFile">
        /// File to process with the graphics engine.
        /// </param>
        /// <param name="fileType">
        /// D_format (file_type) of the file to process.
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
        /// <param name="tag">
        /// Custom object that can be used to identify the command.
        /// </param>
        /// <param name="resolution">
        /// <see cref="LantavoResolution"/> instance that is used to render the preview.
        /// </param>
        /// <param name="colorSpace">
        /// The color space.
        /// </param>
        /// <param name="iccParameter">
        /// The ICC parameter as string.
        /// </param>
        /// <param name="filterParameter">
        /// The filter parameter as string.
        /// </param>
        /// <param name="progressEventHandler">
        /// Event handler that should be informed about progress.
        /// </param>
        public LantavoGffCommandParameterHistogram(
            LantavoGffCommandPriority commandPriority,            
            string inputFile,
            LantavoFileType fileType,
            LantavoImageDataFormat imageDataFormat,
            int pageIndex,
            LantavoMillimeterRectangle rectangle,
            object tag,
            LantavoResolution resolution,
            LantavoColorManagementColorSpace colorSpace,
            string iccParameter,
            string filterParameter,
            System.EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
            : base(
                LantavoGffCommandType.HistogramGeneration, 
                commandPriority,
                inputFile, 
                fileType, 
                LantavoColorManagementColorSpace.ColorSpaceRgb,
                imageDataFormat, 
                pageIndex, 
                rectangle, 
                resolution, 
                tag,
                progressEventHandler)
        {            
            // The base call was given RGB, and the caller's colour space overrides it here.
            this.ColorSpace = colorSpace;
            // The ICC and filter strings are stored as given, so they may be null here, unlike the
            // print-object overload.
            this.IccString = iccParameter;
            this.FilterString = filterParameter;
        }
    }
}
