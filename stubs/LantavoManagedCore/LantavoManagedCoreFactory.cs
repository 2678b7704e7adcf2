// Stand-in for the graphics engine: the real engine is a renderer and scanner driver in another
// process and is not rebuilt here. This factory only lets the library's code run.
namespace LantavoManagedCore
{
    using De.Lantavo.GraphicsEngine;

    /// <summary>
    /// Stand-in engine factory, created by BelriVoFactory through its (baseDirectory, verbose) constructor.
    /// </summary>
    public class LantavoManagedCoreFactory : ILantavoGraphicsEngineAbstractFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoManagedCoreFactory"/> class.
        /// </summary>
        /// <param name="baseDirectory">Folder the engine was loaded from.</param>
        /// <param name="verbose">Whether verbose output is wanted; the stand-in has none.</param>
        public LantavoManagedCoreFactory(string baseDirectory, bool verbose)
        {
        }

        /// <inheritdoc />
        public ILantavoGraphicsEngineCore CreateGraphicsEngineCoreInstance(string gffPipeAndAppDomainNamePrefix, long id)
        {
            return new LantavoManagedCoreEngine();
        }
    }
}
