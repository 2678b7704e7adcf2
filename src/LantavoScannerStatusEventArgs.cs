using System;
using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine {
	/// <summary>
	/// Serializable like the other event args, as the scanner status comes from the engine's
	/// application domain.
	/// </summary>
	[Serializable]
	public class LantavoScannerStatusEventArgs : EventArgs {

		[LantavoTraceEntryExit]
		public LantavoScannerStatusEventArgs(LantavoScannerStatus status) {
			Status = status;
		}

		public LantavoScannerStatus Status { get; private set; }
	}
}
