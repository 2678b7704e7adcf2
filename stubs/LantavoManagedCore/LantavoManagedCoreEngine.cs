// Stand-in for the graphics engine: it renders and scans nothing. Each call answers through the
// handlers it is given, from the parameter object it is given, so that the library's code runs.
namespace LantavoManagedCore
{
    using System;

    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;
    using De.Lantavo.GraphicsEngine;

    /// <summary>
    /// Stand-in engine core.
    /// </summary>
    public class LantavoManagedCoreEngine : ILantavoGraphicsEngineCore
    {
        /// <summary>
        /// Set by <see cref="InterruptCurrentAction"/>; the running call raises nothing more.
        /// </summary>
        private volatile bool interrupted;

        /// <inheritdoc />
        public event EventHandler<LantavoScannerStatusEventArgs> ScannerStatusReceived;

        /// <inheritdoc />
        public LantavoFileDetail GetFileDetail(
            LantavoGffCommandParameterSizeDetect commandParameterSizeDetect,
            EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectInitEventHandler,
            EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectFinishedEventHandler,
            EventHandler<LantavoPageDetailDetectEventArgs> sizeDetectPageFinishedEventHandler)
        {
            this.interrupted = false;
            var parameter = commandParameterSizeDetect;
            var fileDetail = new LantavoFileDetail { LocalFileName = parameter.InputFile };
            this.Raise(sizeDetectInitEventHandler, new LantavoFileDetailDetectEventArgs(fileDetail, parameter.Tag, parameter.LogFile));
            this.Raise(sizeDetectPageFinishedEventHandler, new LantavoPageDetailDetectEventArgs(new LantavoPageDetail(), 0, parameter.Tag));
            this.Raise(sizeDetectFinishedEventHandler, new LantavoFileDetailDetectEventArgs(fileDetail, parameter.Tag, parameter.LogFile));
            return fileDetail;
        }

        /// <inheritdoc />
        public LantavoHistogram CreateHistogram(LantavoGffCommandParameterHistogram commandParameterHistogram, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler)
        {
            this.Run(progressEventHandler, 0, null, null);
            return new LantavoHistogram();
        }

        /// <inheritdoc />
        public void CreatePreviewByFile(LantavoGffCommandParameterPreview commandParameterPreview, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler)
        {
            this.Run(progressEventHandler, 0, null, null);
        }

        /// <inheritdoc />
        public void CreatePreviewByFile(
            LantavoGffCommandParameterPreview commandParameterPreview,
            EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
            uint dataWidth,
            EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler,
            EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler)
        {
            this.Run(progressEventHandler, dataWidth, dataReceivedEventHandler, dataInitEventHandler);
        }

        /// <inheritdoc />
        public void CreatePreviewByFile(LantavoGffCommandParameterPreviewTiles commandParameterPreview, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler)
        {
            this.Run(progressEventHandler, 0, null, null);
        }

        /// <inheritdoc />
        public void RunGraphicsEngineCall(
            string engineCallin,
            string engineCallout,
            LantavoGffCommandParameter commandParameter,
            EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
            uint dataWidth,
            EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler,
            EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler)
        {
            this.Run(progressEventHandler, dataWidth, dataReceivedEventHandler, dataInitEventHandler);
        }

        /// <inheritdoc />
        public void RunGraphicsEngineCall(string engineCallin, string engineCallout, LantavoGffCommandParameter commandParameter, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler)
        {
            this.Run(progressEventHandler, 0, null, null);
        }

        /// <inheritdoc />
        public void RunGraphicsEngineCallMultipagePs(
            string engineCallin,
            string engineCallout,
            LantavoGffCommandParameter commandParameter,
            EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
            EventHandler<LantavoMultipagePsEventArgs> multipagePsEventHandler)
        {
            this.interrupted = false;
            this.Raise(multipagePsEventHandler, new LantavoMultipagePsEventArgs(engineCallout + "_0.eps", 0));
            this.Raise(progressEventHandler, new LantavoProgressChangedEventArgs(1));
        }

        /// <inheritdoc />
        public void RunGraphicsEngineScan(
            LantavoGffCommandParameterScan commandParameter,
            EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
            EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler,
            EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler)
        {
            this.Run(progressEventHandler, commandParameter.PreviewDataWidth, dataReceivedEventHandler, dataInitEventHandler);
        }

        /// <inheritdoc />
        public void RunGraphicsEnginePrint(LantavoGffCommandParameterPrint commandParameter, EventHandler<LantavoCostTrackingEventArgs> costTrackingEventHandler, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler)
        {
            this.interrupted = false;
            var done = 0;
            foreach (var entry in commandParameter.EngineCallInput)
            {
                this.Raise(costTrackingEventHandler, new LantavoCostTrackingEventArgs(new LantavoCostTrackingData(), entry.PrintObjectId));
                this.Raise(progressEventHandler, new LantavoProgressChangedEventArgs((double)++done / commandParameter.EngineCallInput.Count));
            }
        }

        /// <inheritdoc />
        public void InterruptCurrentAction()
        {
            this.interrupted = true;
        }

        /// <inheritdoc />
        public void RunInitScanner(string generalParameter, string scannerParameter, string scannerJobParameter)
        {
            this.RaiseScannerStatus();
        }

        /// <inheritdoc />
        public void RunUpdateScanner(string generalParameter, string scannerParameter, string scannerJobParameter)
        {
            this.RaiseScannerStatus();
        }

        /// <inheritdoc />
        public void RunResetScanner()
        {
            this.RaiseScannerStatus();
        }

        /// <inheritdoc />
        public void RunStopScanner()
        {
            this.RaiseScannerStatus();
        }

        /// <inheritdoc />
        public void RunLightNormalization()
        {
            this.RaiseScannerStatus();
        }

        /// <summary>
        /// Reports progress 0 and, where a width and data handlers are given, one line of that many bytes, then progress 1.
        /// </summary>
        private void Run(
            EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
            uint dataWidth,
            EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler,
            EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler)
        {
            this.interrupted = false;
            this.Raise(progressEventHandler, new LantavoProgressChangedEventArgs(0));
            if (dataWidth > 0)
            {
                this.Raise(dataInitEventHandler, new LantavoGraphicDataInitEventArgs(new LantavoGraphicsDataFormat { BytesPerLine = dataWidth }));
                this.Raise(dataReceivedEventHandler, new LantavoGraphicDataReceivedEventArgs(new byte[dataWidth], true));
            }

            this.Raise(progressEventHandler, new LantavoProgressChangedEventArgs(1));
        }

        private void RaiseScannerStatus()
        {
            this.interrupted = false;
            this.Raise(this.ScannerStatusReceived, new LantavoScannerStatusEventArgs(new LantavoScannerStatus()));
        }

        private void Raise<T>(EventHandler<T> handler, T args)
        {
            if (!this.interrupted)
            {
                handler?.Invoke(this, args);
            }
        }
    }
}
