/*
 * Enumerates the command kinds the engine runs; Unknown is -1 and the others count up from 0.
 */
namespace De.Lantavo.GraphicsEngine {
	public enum LantavoGffCommandType {
		Unknown = -1,
		FileSizeDetection = 0,
		PreviewGeneration = 1,
		PreviewGenerationTile = 2,
		HistogramGeneration = 3,
		GeneralEngineCall = 4,
		Scan = 5,
		Print = 6,
		MultipagePsSeparation = 7,
		/// <summary>
		/// Covers the LantavoScannerCommand operations.
		/// </summary>
		ScannerCommand=8
	}
}
