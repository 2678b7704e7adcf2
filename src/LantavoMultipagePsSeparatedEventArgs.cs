/*
 * Reports one separated page file by path and page index together with a print set; all three
 * values can only be set in the constructor.
 */
using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoMultipagePsSeparatedEventArgs : EventArgs {
		public string PageFilePath { get; private set; }
		public int PageIndex { get; private set; }
		public LantavoPrintSet PrintSet { get; private set; }

		public LantavoMultipagePsSeparatedEventArgs(string pageFilePath, int pageIndex, LantavoPrintSet printSet) {
			PageFilePath = pageFilePath;
			PageIndex = pageIndex;
			PrintSet = printSet;
		}
	}
}
