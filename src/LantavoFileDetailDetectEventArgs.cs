/*
 * Passes a detected file detail, an opaque caller tag and a log file path to file detail detection
 * handlers.
 */
using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoFileDetailDetectEventArgs : EventArgs {
		public LantavoFileDetail FileDetail { get; private set; }
		public object Tag { get; private set; }
		/// <summary>
		/// Unlike the detail and tag, the log file path can still be changed after construction.
		/// </summary>
		public string LogFile { get; set; }

		[LantavoTraceEntryExit]
		public LantavoFileDetailDetectEventArgs(LantavoFileDetail fileDetail, object tag, string logFile) {
			FileDetail = fileDetail;
			Tag = tag;
			LogFile = logFile;
		}

	}
}
