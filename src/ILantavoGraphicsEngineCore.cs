using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine {
	/// <summary>
	/// Entry point to the image processing engine; each method maps to a command type in
	/// LantavoGffCommandType.
	/// </summary>
	public interface ILantavoGraphicsEngineCore {

		/// <summary>
		/// Calls the image processing engine sync
		/// </summary>
		/// <param name="commandParameterSizeDetect">mandatory</param>
		/// <param name="sizeDetectInitEventHandler">optional</param>
		/// <param name="sizeDetectFinishedEventHandler">optional</param>
		/// <param name="sizeDetectPageFinishedEventHandler">optional</param>
		LantavoFileDetail GetFileDetail(LantavoGffCommandParameterSizeDetect commandParameterSizeDetect,
																EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectInitEventHandler,
																EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectFinishedEventHandler,
																EventHandler<LantavoPageDetailDetectEventArgs> sizeDetectPageFinishedEventHandler);

		/// <summary>
		/// creates a histogram and returns the created histogram
		/// </summary>
		LantavoHistogram CreateHistogram(LantavoGffCommandParameterHistogram commandParameterHistogram, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler);

		/// <summary>
		/// Asynchronous call using Callback to the processing pipe
		/// Saves result to a file.
		/// </summary>
		void CreatePreviewByFile(LantavoGffCommandParameterPreview commandParameterPreview, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler);

		/// <summary>
		/// Asynchronous call using Callback to the processing pipe.
		/// Saves result to a file.
		/// </summary>
		void CreatePreviewByFile(LantavoGffCommandParameterPreview commandParameterPreview, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
			uint dataWidth, EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler, EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler);

		/// <summary>
		/// Asynchronous call using Callback to the processing pipe.
		/// Saves result to a file.
		/// </summary>
		void CreatePreviewByFile(LantavoGffCommandParameterPreviewTiles commandParameterPreview, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler);

		/// <summary>
		/// Asynchronous call using Callback to the processing pipe
		/// Result is returned sequentially.
		/// </summary>
		void RunGraphicsEngineCall(string engineCallin, string engineCallout, LantavoGffCommandParameter commandParameter, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
			uint dataWidth, EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler, EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler);

		/// <summary>
		/// Asynchronous call using Callback to the processing pipe
		/// Saves result to a file
		/// </summary>
		void RunGraphicsEngineCall(string engineCallin, string engineCallout, LantavoGffCommandParameter commandParameter, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler);

		/// <summary>
		/// Asynchronous call using Callback to the processing pipe
		/// Saves result to a file
		/// has a MultipagePsEventHandler output to pipe output for every page as seperate eps file
		/// </summary>
		void RunGraphicsEngineCallMultipagePs(string engineCallin, string engineCallout, LantavoGffCommandParameter commandParameter, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler,
																					EventHandler<LantavoMultipagePsEventArgs> multipagePsEventHandler);

		/// <summary>
		/// Asynchronous call using Callback to the processing pipe
		/// Result is returned sequentially.
		/// </summary>
		[LantavoTraceEntryExit]
		void RunGraphicsEngineScan(LantavoGffCommandParameterScan commandParameter,
			EventHandler<LantavoProgressChangedEventArgs> progressEventHandler, EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler, EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler);

		/// <summary>
		/// Raises cost tracking events tied to a print object id along with progress.
		/// </summary>
		void RunGraphicsEnginePrint(LantavoGffCommandParameterPrint commandParameter, EventHandler<LantavoCostTrackingEventArgs> costTrackingEventHandler, EventHandler<LantavoProgressChangedEventArgs> progressEventHandler);

		/// <summary>
		/// Interrupts whatever engine action is currently running.
		/// </summary>
		void InterruptCurrentAction();

		/// <summary>
		/// The three parameter strings are passed through to the engine as given.
		/// </summary>
		void RunInitScanner(string generalParameter, string scannerParameter, string scannerJobParameter);
		/// <summary>
		/// Takes the same parameter set as init.
		/// </summary>
		void RunUpdateScanner(string generalParameter, string scannerParameter, string scannerJobParameter);
		void RunResetScanner();
		void RunStopScanner();
		/// <summary>
		/// Starts light normalization on the scanner.
		/// </summary>
		void RunLightNormalization();

		/// <summary>
		/// Status events from the scanner arrive here rather than through per-call handlers.
		/// </summary>
		event EventHandler<LantavoScannerStatusEventArgs> ScannerStatusReceived;
	}
}
