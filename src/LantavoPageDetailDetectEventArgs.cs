/*
 * Reports one detected page detail with its index within the page details and an opaque caller tag
 * to page detail handlers; all three values can only be set in the constructor.
 */
using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoPageDetailDetectEventArgs : EventArgs {
		public LantavoPageDetail PageDetail { get; private set; }
		public int IndexWithinPageDetails { get; private set; }
		public object Tag { get; private set; }

		[LantavoTraceEntryExit]
		public LantavoPageDetailDetectEventArgs(LantavoPageDetail pageDetail, int indexWithinPageDetails, object tag) {
			PageDetail = pageDetail;
			IndexWithinPageDetails = indexWithinPageDetails;
			Tag = tag;
		}
	}
}
