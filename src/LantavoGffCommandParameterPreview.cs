namespace De.Lantavo.GraphicsEngine
{    
    using System;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Wrapper for GetPreview executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterPreview : LantavoGffCommandParameterExtended
    {
        /// <summary>
        /// Gets or sets the graphics data width.
        /// </summary>
        public uint GraphicsDataWidth { get; set; }

        /// <summary>
        /// Gets the preview width in pixel.
        /// </summary>
        public long PreviewWidth { get; private set; }

        /// <summary>
        /// Gets the preview height in pixel.
        /// </summary>
        public long PreviewHeight { get; private set; }

        /// <summary>
        /// Gets the output file
        /// </summary>
        public string OutputFile { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterPreview"/> class.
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
        /// Rectangle that defines the area to crop.
        /// </param>
        /// <param name="tag">
        /// Custom object that can be used to identify the command.
        /// </param>
        /// <param name="previewWidth">
        /// Preview width in pixel.
        /// </param>
        /// <param name="previewHeight">
        /// Preview height in pixel.
        /// </param>
        /// <param name="outputFile">
        /// The output File.
        /// </param>
        /// <param name="resolution">
        /// <see cref="LantavoResolution"/> instance that is used to render the preview.
        /// </param>
        /// <param name="progressEventHandler">
        /// Event handler that is informed about progress.
        /// </param>
        public LantavoGffCommandParameterPreview(
            LantavoGffCommandPriority commandPriority, 
            string inputFile, 
            LantavoFileType fileType, 
            LantavoImageDataFormat imageDataFormat, 
            int pageIndex,
            LantavoMillimeterRectangle rectangle, 
            object tag, 
            long previewWidth, 
            long previewHeight, 
            string outputFile, 
            LantavoResolution resolution,       
            EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
            : base(
                LantavoGffCommandType.PreviewGeneration, 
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
            // The sizes are stored as given. Zero or negative values are not rejected here. The
            // colour space is always fixed to RGB in the base call.
            this.PreviewWidth = previewWidth;
            this.PreviewHeight = previewHeight;
            this.OutputFile = outputFile;            
        }
    }
}
