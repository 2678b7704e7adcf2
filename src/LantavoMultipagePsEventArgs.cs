/*
 * Reports one page file of a multipage separation by its path and page index, both fixed at
 * construction.
 */
using System;
using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoMultipagePsEventArgs : EventArgs {
		public string PageFilePath { get; private set; }
		public int PageIndex { get; private set; }

		public LantavoMultipagePsEventArgs(string pageFilePath, int pageIndex) {
			PageFilePath = pageFilePath;
			PageIndex = pageIndex;
		}
	}
}
