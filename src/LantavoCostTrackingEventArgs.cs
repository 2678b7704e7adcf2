/*
 * Carries cost tracking data and the id of a print object to cost tracking event handlers; both
 * values can only be set in the constructor.
 */
using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoCostTrackingEventArgs : EventArgs {
		public LantavoCostTrackingData CostTrackingData { get; private set; }
		public long PrintObjectId { get; private set; }

		[LantavoTraceEntryExit]
		public LantavoCostTrackingEventArgs(LantavoCostTrackingData costTrackingData, long printObjectId) {
			CostTrackingData = costTrackingData;
			PrintObjectId = printObjectId;
		}

	}
}
