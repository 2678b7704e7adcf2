/*
 * Carries the graphics data format to data init event handlers; the format is fixed at
 * construction.
 */
using System;
using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoGraphicDataInitEventArgs : EventArgs {
		public LantavoGraphicsDataFormat DataFormat { get; private set; }
		public LantavoGraphicDataInitEventArgs(LantavoGraphicsDataFormat dataFormat) {
			DataFormat = dataFormat;
		}
	}
}
