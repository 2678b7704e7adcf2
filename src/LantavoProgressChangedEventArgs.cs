/*
 * Carries a progress value to progress handlers; the value is fixed at construction.
 */
using System;

namespace De.Lantavo.GraphicsEngine {
	[Serializable]
	public class LantavoProgressChangedEventArgs : EventArgs {
		public double Progress { get; private set; }
		public LantavoProgressChangedEventArgs(double progress) {
			Progress = progress;
		}
	}
}
