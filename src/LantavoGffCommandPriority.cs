/*
 * Ranks command priority from Low to High, with -1 marking Unknown.
 */
namespace De.Lantavo.GraphicsEngine {
	public enum LantavoGffCommandPriority {
		Unknown=-1,
		Low=0,
		Medium=1,
		High=2
	}
}
