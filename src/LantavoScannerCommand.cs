/*
 * Lists the operations a scanner command can request, numbered from zero.
 */
namespace De.Lantavo.GraphicsEngine {
	public enum LantavoScannerCommand {
		InitScanner,
		StopScanner,
		ResetScanner,
		UpdateScanner,
		LightNormalization,
		RequestStatus
	}
}
