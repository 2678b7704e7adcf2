namespace De.Lantavo.Common
{
    using System;
    using System.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Writes trace output through <see cref="Trace"/>.
    /// </summary>
    public static class LantavoTracer
    {
        /// <summary>
        /// Traces an information message.
        /// </summary>
        /// <param name="format">Composite format string.</param>
        /// <param name="args">Format arguments.</param>
        public static void TraceInfo(string format, params object[] args)
        {
            Trace.TraceInformation(format, args);
        }

        /// <summary>
        /// Traces a warning.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void TraceWarning(string message)
        {
            Trace.TraceWarning(message);
        }

        /// <summary>
        /// Traces an error message.
        /// </summary>
        /// <param name="format">Composite format string.</param>
        /// <param name="args">Format arguments.</param>
        public static void TraceError(string format, params object[] args)
        {
            Trace.TraceError(format, args);
        }

        /// <summary>
        /// Traces a debug message.
        /// </summary>
        /// <param name="format">Composite format string.</param>
        /// <param name="args">Format arguments.</param>
        public static void TraceDebug(string format, params object[] args)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Traces an exception with its stack trace.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void TraceException(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
