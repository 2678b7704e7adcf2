namespace De.Lantavo.GraphicsEngine
{
    using System.Collections.Generic;
    using System.Text;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Wrapper for GetPreview executable parameter.
    /// </summary>
    public class LantavoGffCommandParameterPreviewTiles : LantavoGffCommandParameterExtended
    {
        /// <summary>
        /// Gets the preview width in pixel.
        /// </summary>
        public long PreviewWidth { get; private set; }

        /// <summary>
        /// Gets the preview height in pixel.
        /// </summary>
        public long PreviewHeight { get; private set; }

        /// <summary>
        /// Gets the essentially required tile parameter of the request.
        /// </summary>
        public List<LantavoGffPreviewTile> Tiles { get; private set; }

        /// <summary>
        /// Gets the output resolution.
        /// </summary>
        public LantavoResolution OutputResolution { get; private set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameterPreviewTiles"/> class.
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
        /// <param name="colorSpace">
        /// The color space used for display calculation.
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
        /// <param name="previewWidth">
        /// Preview width in pixel.
        /// </param>
        /// <param name="previewHeight">
        /// Preview height in pixel.
        /// </param>
        /// <param name="tiles">
        /// Tiles string.
        /// </param>
        /// <param name="resolution">
        /// <see cref="LantavoResolution"/> instance that is used to render the preview.
        /// </param>
        /// <param name="progressEventHandler">
        /// Event handler that mit be informed about progress. 
        /// </param>
        /// <param name="outputResolution">
        /// Output resolution.
        /// </param>
        /// <param name="filterString">
        /// The filter settings.
        /// </param>
        /// <param name="iccString">
        /// The icc setting.
        /// </param>
        /// <param name="hpglSetting">
        /// The hpgl setting.
        /// </param>
        /// <param name="psSetting">
        /// The ps setting.
        /// </param>
        /// <param name="fileFormatSetting">
        /// The file format setting.
        /// </param>
        /// <param name="colorMode">
        /// The color mode.
        /// </param>
        /// <param name="scanPassCache">
        /// The scan pass cache file.
        /// </param>
        public LantavoGffCommandParameterPreviewTiles(
            LantavoGffCommandPriority commandPriority, 
            string inputFile, 
            LantavoFileType fileType, 
            LantavoColorManagementColorSpace colorSpace, 
            LantavoImageDataFormat imageDataFormat, 
            int pageIndex,
            LantavoMillimeterRectangle rectangle, 
            object tag, 
            long previewWidth, 
            long previewHeight, 
            IEnumerable<LantavoGffPreviewTile> tiles, 
            LantavoResolution resolution,       
            System.EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler,
            LantavoResolution outputResolution,
            string filterString,
            string iccString,
            LantavoHpglSetting hpglSetting,
            LantavoPsSetting psSetting,
            LantavoFileFormatSetting fileFormatSetting,
            LantavoColorMode colorMode,
            string scanPassCache)
            : base(
                LantavoGffCommandType.PreviewGenerationTile,
                commandPriority,
                inputFile,
                fileType,
                colorSpace,
                imageDataFormat,
                pageIndex, 
                rectangle, 
                resolution, 
                tag, 
                progressEventHandler)
        {
            // The sizes are stored without range checks.
            this.PreviewWidth = previewWidth;
            this.PreviewHeight = previewHeight;
            // Copies the sequence so that later changes to the caller's collection do not change
            // this command. A null tiles argument throws ArgumentNullException from the List
            // constructor.
            this.Tiles = new List<LantavoGffPreviewTile>(tiles);            
            this.OutputResolution = outputResolution;
            // These override the base defaults, including ColorMode and the empty ScanPassCache,
            // so null values passed in are kept.
            this.FilterString = filterString;
            this.IccString = iccString;
            this.HpglSetting = hpglSetting;
            this.PsSetting = psSetting;
            this.FileFormatSetting = fileFormatSetting;
            this.ColorMode = colorMode;
            this.ScanPassCache = scanPassCache;
        }

        /// <summary>
        /// The create filter parameter.
        /// </summary>
        /// <param name="filterContainer">
        /// The filter container.
        /// </param>
        /// <param name="outputSizeToCurrentSizeRatio">
        /// The output size to current size ratio.
        /// </param>
        /// <param name="stampPresetProvider">
        /// Provides custom stamping item presets. May be null.
        /// </param>
        /// <param name="resolution">
        /// The resolution.
        /// </param>
        /// <param name="stampPositionCorrection">
        /// The stamp position correction.
        /// </param>
        /// <param name="rasterIccString">
        /// The raster icc string.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string CreateGffString(
            LantavoTilePreviewFilterContainer filterContainer, 
            double outputSizeToCurrentSizeRatio, 
            ILantavoStampPresetProvider stampPresetProvider, 
            LantavoResolution resolution, 
            LantavoRelativeSize stampPositionCorrection, 
            string rasterIccString)
        {
            // A null container gives an empty string, not null. Each part below is added as its
            // own line, and the order of the lines is kept.
            if (filterContainer != null)
            {
                var filterStringBuilder = new StringBuilder();

                if (filterContainer.ScanQualitySetting != null)
                {
                    // Picks the filter chain by colour mode: colour uses the RGB chain, while
                    // greyscale and black-and-white share the mono chain with different channel
                    // spaces. Any other mode adds nothing.
                    switch (filterContainer.ColorMode)
                    {
                        case LantavoColorMode.ColorTrueColor:
                            filterStringBuilder.AppendLine(
                                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFilterChain(
                                    filterContainer.ScanQualitySetting.FilterChainColor,                                   
                                    LantavoFilterChainColorSpace.FilterChainRgb));
                            break;
                        case LantavoColorMode.MonochromeGreyScale:
                            filterStringBuilder.AppendLine(
                                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFilterChain(
                                    filterContainer.ScanQualitySetting.FilterChainMono,
                                    LantavoFilterChainColorSpace.FilterChainYMaxMin));
                            break;
                        case LantavoColorMode.MonochromeBlackWhite:
                            filterStringBuilder.AppendLine(
                                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFilterChain(
                                    filterContainer.ScanQualitySetting.FilterChainMono,
                                    LantavoFilterChainColorSpace.FilterChainY));
                            break;
                    }
                }

                // The raster ICC goes after the scan filter chain and before the print quality
                // setting.
                if (!string.IsNullOrEmpty(rasterIccString))
                {
                    filterStringBuilder.AppendLine(rasterIccString);
                }

                if (filterContainer.PrintQualitySetting != null)
                {                    
                    filterStringBuilder.AppendLine(LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupPrintQualitySetting(filterContainer.PrintQualitySetting, true));
                }

                if (filterContainer.StampSetting != null)
                {
                    // An ArgumentNullException from the stamp step is traced and swallowed, so the
                    // string returned lacks the stamp part. Other exceptions propagate to the
                    // caller.
                    try
                    {
                        // use cmyk if stamps are not monochrome in a monochrome preview
                        if (filterContainer.PrintQualitySetting != null
                            && filterContainer.ColorMode != LantavoColorMode.ColorTrueColor
                            && filterContainer.StampSetting != null
                            && !filterContainer.StampSetting.TextFontColor.IsMonochrome)
                        {
                            // switch over to cmyk!
                            filterStringBuilder.AppendLine($"/config=(/bits=32 /planes=1 /color_space=cmyk /config=dpi={resolution.HorizontalDpi})");
                        }
                        else
                        {
                            // Only the horizontal DPI is used. A null resolution throws
                            // NullReferenceException, which the catch below does not handle.
                            filterStringBuilder.AppendLine($"/config=dpi={resolution.HorizontalDpi}");
                        }

                        // Works on a copy, so that resolving the image path does not change the
                        // container's stamp setting.
                        var stampSetting = new LantavoStampSetting(filterContainer.StampSetting);
                        // Without a provider, the image path is left unresolved and only a warning
                        // is traced.
                        if (!string.IsNullOrEmpty(stampSetting.ImagePath))
                        {
                            if (stampPresetProvider != null)
                            {
                                stampSetting.ImagePath = stampPresetProvider.ResolveImagePath(stampSetting.ImagePath);
                            }
                            else
                            {
                                LantavoTracer.TraceWarning(
                                    "Can't resolve stamp image path, because the stamp preset provider is not set.");
                            }
                        }

                        // Rotation is fixed at zero degrees for previews. The panel, scaling and
                        // colour mode come from the container.
                        string stamping = LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupStamping(
                            stampSetting,
                            filterContainer.PanelRectangle,
                            filterContainer.Scaling,
                            LantavoRotation.Deg0,
                            filterContainer.ColorMode,
                            stampPositionCorrection);

                        filterStringBuilder.AppendLine(stamping);
                    }
                    catch (System.ArgumentNullException valueMissingException)
                    {                        
                        LantavoTracer.TraceException(valueMissingException);                        
                    }
                }

                // add scanner color profile only in tl scan case
                if (!string.IsNullOrEmpty(filterContainer.ScannerIcc) && filterContainer.ColorMode == LantavoColorMode.ColorTrueColor)
                {
                    // Scanner ICC applies only to colour mode. It maps the scanner profile to the
                    // named sRGB output profile with RGB output.
                    var iccRgbParameter = LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_rgb", filterContainer.ScannerIcc);
                    iccRgbParameter += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_out", "sRGB_IEC61966-2-1_noBPC.icc");
                    iccRgbParameter += @"/output=rgb";

                    var iccScanner = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("icc", iccRgbParameter);
                    filterStringBuilder.AppendLine(iccScanner);
                }
                
                return filterStringBuilder.ToString();
            }

            return string.Empty;
        }
    }
}
