namespace De.Lantavo.Common
{
    using System;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Writes graphics engine parameters in the form <c>/name=value </c>, each followed by one space.
    /// </summary>
    public static class LantavoGraphicsEngineParameterCreator
    {
        /// <summary>
        /// Creates a parameter. A value with white space is put in double quotes, and null is written as empty.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        /// <returns>The parameter string.</returns>
        /// <exception cref="ArgumentException">If parameter name is <c>null</c> or empty string.</exception>
        public static string CreateParameterString(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Empty string", "name");
            }

            var text = value ?? string.Empty;
            if (text.Any(char.IsWhiteSpace))
            {
                text = "\"" + text + "\"";
            }

            return "/" + name + "=" + text + " ";
        }

        /// <summary>
        /// Creates a yes/no parameter, written as Y or N.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        /// <returns>The parameter string.</returns>
        public static string CreateParameterString(string name, bool value)
        {
            return CreateParameterString(name, value ? "Y" : "N");
        }

        /// <summary>
        /// Creates an integer parameter.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        /// <returns>The parameter string.</returns>
        public static string CreateParameterString(string name, int value)
        {
            return CreateParameterString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Creates a number parameter in the invariant culture.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        /// <returns>The parameter string.</returns>
        public static string CreateParameterString(string name, double value)
        {
            return CreateParameterString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Creates a parameter group <c>/name=(content) </c> with the content trimmed.
        /// </summary>
        /// <param name="name">Group name.</param>
        /// <param name="content">Parameters inside the group.</param>
        /// <returns>The group string.</returns>
        public static string CreateParameterGroup(string name, string content)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Empty string", "name");
            }

            return "/" + name + "=(" + (content ?? string.Empty).Trim() + ") ";
        }

        /// <summary>
        /// Doubles every percent sign, which the engine would otherwise read as a format character.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The masked text.</returns>
        public static string MaskPercents(string text)
        {
            return text.Replace("%", "%%");
        }
    }
}
