/*
 * Creates graphics engine core instances from a name prefix and numeric id.
 */
namespace De.Lantavo.GraphicsEngine {
	public interface ILantavoGraphicsEngineAbstractFactory {
		ILantavoGraphicsEngineCore CreateGraphicsEngineCoreInstance(string gffPipeAndAppDomainNamePrefix, long id);
	}
}
