namespace De.Lantavo.Common
{
    using System;
    using System.Globalization;
    using System.Linq.Expressions;

    using De.Lantavo.Common.Model;

    /// <summary>
    /// Small helpers shared by the graphics engine layer.
    /// </summary>
    public static class LantavoNewToolsPortable
    {
        /// <summary>
        /// Anchors along the page edge in clockwise order; a quarter turn moves two places.
        /// </summary>
        private static readonly LantavoAnchorPage[] ClockwiseAnchors =
        {
            LantavoAnchorPage.TopLeft, LantavoAnchorPage.TopCenter, LantavoAnchorPage.TopRight, LantavoAnchorPage.MiddleRight,
            LantavoAnchorPage.BottomRight, LantavoAnchorPage.BottomCenter, LantavoAnchorPage.BottomLeft, LantavoAnchorPage.MiddleLeft
        };

        /// <summary>
        /// Gets the name of the member that an expression such as <c>() => value</c> reads.
        /// </summary>
        /// <typeparam name="T">Type of the member.</typeparam>
        /// <param name="memberExpression">The expression.</param>
        /// <returns>The member name.</returns>
        public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
        {
            return ((MemberExpression)memberExpression.Body).Member.Name;
        }

        /// <summary>
        /// Formats an exception message in the invariant culture.
        /// </summary>
        /// <param name="format">Composite format string.</param>
        /// <param name="args">Format arguments.</param>
        /// <returns>The message.</returns>
        public static string ExceptionFormat(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// Checks whether a value lies within <paramref name="epsilon"/> of zero.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="epsilon">The tolerance.</param>
        /// <returns><c>true</c> if |value| &lt; epsilon.</returns>
        public static bool AlmostNull(double value, double epsilon)
        {
            return Math.Abs(value) < epsilon;
        }

        /// <summary>
        /// Joins the lines of a text with single spaces.
        /// </summary>
        /// <param name="text">Multi-line text.</param>
        /// <returns>The text on one line.</returns>
        public static string FlatLine(string text)
        {
            return string.Join(" ", text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Gets the clockwise angle of a rotation; Rotation90 is the unrotated position.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <returns>0, 90, 180 or 270.</returns>
        public static double ToAngle(LantavoRotation rotation)
        {
            return QuarterTurns(rotation) * 90.0;
        }

        /// <summary>
        /// Turns a page anchor with the page, as the stamp borders are turned.
        /// </summary>
        /// <param name="anchor">Anchor on the unrotated page.</param>
        /// <param name="rotation">The rotation.</param>
        /// <returns>Anchor on the rotated page. For example, Rotation180 turns TopLeft into TopRight.</returns>
        public static LantavoAnchorPage AddRotation(LantavoAnchorPage anchor, LantavoRotation rotation)
        {
            var index = Array.IndexOf(ClockwiseAnchors, anchor);
            return ClockwiseAnchors[(index + (2 * QuarterTurns(rotation))) % ClockwiseAnchors.Length];
        }

        /// <summary>
        /// Brings an angle into the range [0, 360).
        /// </summary>
        /// <param name="angle">Angle in degrees.</param>
        /// <returns>The normalized angle.</returns>
        public static double NormalizeAngle(double angle)
        {
            return ((angle % 360.0) + 360.0) % 360.0;
        }

        private static int QuarterTurns(LantavoRotation rotation)
        {
            switch (rotation)
            {
                case LantavoRotation.Rotation90:
                    return 0;
                case LantavoRotation.Rotation180:
                    return 1;
                case LantavoRotation.Rotation270:
                    return 2;
                case LantavoRotation.Rotation360:
                    return 3;
                default:
                    throw new ArgumentOutOfRangeException("rotation", rotation, "Only fixed rotation values possible.");
            }
        }
    }
}
