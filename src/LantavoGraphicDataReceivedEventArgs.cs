/*
 * Delivers one chunk of graphic bytes to data handlers, with a flag that marks the end of the
 * data.
 */
using System;
using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoGraphicDataReceivedEventArgs : EventArgs {
		public byte[] Data { get; private set; }
		public bool EndOfData { get; private set; }
		public LantavoGraphicDataReceivedEventArgs(byte[] data, bool endOfData) {
			Data = data;
			EndOfData = endOfData;
		}
	}
}
