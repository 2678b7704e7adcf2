using System;
using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine {
	/// <summary>
	/// Not marked serializable, unlike the other event args.
	/// </summary>
	public class LantavoScannerStatusEventArgs : EventArgs {

		[LantavoTraceEntryExit]
		public LantavoScannerStatusEventArgs(LantavoScannerStatus status) {
			Status = status;
		}

		public LantavoScannerStatus Status { get; private set; }
	}
}
