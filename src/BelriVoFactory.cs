using System;
using System.IO;
using System.Linq;
using System.Reflection;

using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine
{    
    using JetBrains.Annotations;

    /// <summary>
    /// Creator for graphics engine factories loaded from engine assemblies.
    /// </summary>
    public static class BelriVoFactory
    {
        #region Constants
        /// <summary>
        /// Used only when the configured engine is missing or fails to give a factory. The name is
        /// resolved against the application base directory.
        /// </summary>
        private const string DEFAULT_GENGINE_DLL = "LantavoManagedCore.dll";
        private const string GENGINE_CLIENT_EXE = "LantavoGraphicsEngineClient.exe";
        #endregion Constants
        /// <summary>
        /// An empty folder makes the client path relative to the current working directory.
        /// </summary>
        public static string GraphicsEngineFolder { get; set; } = string.Empty;

        /// <summary>
        ///     Returns the full path to the used engine client process.
        /// </summary>
        /// <returns>
        ///     path.
        /// </returns>
        public static string ClientProcessPath()
        {
            // A null folder is treated as empty rather than letting Path.Combine throw.
            var fullPath = Path.Combine(GraphicsEngineFolder ?? string.Empty, GENGINE_CLIENT_EXE);
            LantavoTracer.TraceInfo("Returned the graphics engine path {0}.", fullPath);
            return fullPath;
        }

        /// <summary>
        /// Create graphics engine interface object.
        /// </summary>
        /// <param name="graphicsEngineName">
        /// The graphics engine name. . Must not be null!
        /// </param>
        /// <param name="verbose">
        /// Capture verbose output. This adds significant overhead!
        /// </param>
        /// <returns>
        /// The factory instance. Never returns null! Throws an exception if the
        /// factory creation fails!
        /// </returns>
        [LantavoTraceEntryExitAttribute]
        [NotNull]
        public static ILantavoGraphicsEngineAbstractFactory CreateGraphicsEngineFactory(string graphicsEngineName, bool verbose)
        {
            ILantavoGraphicsEngineAbstractFactory factory = null;

            // first, either use the user configured graphics engine
            if (!string.IsNullOrEmpty(graphicsEngineName))
            {
                // A configured engine that fails to load is traced, and the default engine is
                // tried instead.
                try
                {
                    factory = DoCreateGraphicsEngineFactory(graphicsEngineName, verbose);
                }
                catch (Exception exception)
                {
                    LantavoTracer.TraceException(exception);
                }
            }

            // if no user configured graphics engine is present,
            // or if the user configures graphics engine is not working
            // use the default graphics engine.
            if (factory == null)
            {   
                // The base directory is combined again inside DoCreate. Because this path is
                // already absolute, Path.Combine keeps it as it is.
                factory = DoCreateGraphicsEngineFactory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_GENGINE_DLL), verbose);
            }

            if (factory == null)
            {
                // Reached when neither assembly has a type that implements the interface.
                throw new InvalidOperationException("FATAL: Unable to create Graphics Engine Factory.");
            }

            return factory;
        }

        /// <summary>
        /// Do create graphics engine factory.
        /// </summary>
        /// <param name="graphicsEngineName">
        /// The graphics Engine Name.
        /// </param>
        /// <param name="verbose">
        /// The verbose.
        /// </param>
        /// <returns>
        /// The <see cref="ILantavoGraphicsEngineAbstractFactory"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Invalid graphics engine path
        /// </exception>
        [LantavoTraceEntryExitAttribute]
        private static ILantavoGraphicsEngineAbstractFactory DoCreateGraphicsEngineFactory(string graphicsEngineName, bool verbose)
        {
            if (string.IsNullOrEmpty(graphicsEngineName))
            {
                // Guards the private entry point. The public method already skips empty names.
                throw new ArgumentException(@"Invalid graphics engine path.");
            }

            // try to create the graphics engine from the given assembly.
            ILantavoGraphicsEngineAbstractFactory factory = null;
            // Relative names resolve against the application base directory, while absolute names
            // replace it.
            LantavoTracer.TraceInfo("Trying to load Graphics Engine from {0}...", graphicsEngineName);

            // fetch all types available in this very assembly.
            var types = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, graphicsEngineName)).GetTypes().Where(x =>
            {
                // filter those who implement the ILantavoGraphicsEngineAbstractFactory interface.
                var factoryInterface = typeof(ILantavoGraphicsEngineAbstractFactory);
                // Interfaces and abstract types also match this check. If one is picked first,
                // CreateInstance throws.
                return factoryInterface.IsAssignableFrom(x);
            });

            // Only the first matching type is used, and the type order follows GetTypes.
            if (types.Any())
            {
                // try to instantiate.
                factory = (ILantavoGraphicsEngineAbstractFactory)Activator.CreateInstance(types.First(), AppDomain.CurrentDomain.BaseDirectory, verbose);
            }

            // Null here makes the caller try the default engine.
            return factory;
        }
    }
}
