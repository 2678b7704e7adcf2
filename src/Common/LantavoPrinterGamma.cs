namespace De.Lantavo.Common
{
    /// <summary>
    /// Conversions of printer gamma values.
    /// </summary>
    public static class LantavoPrinterGamma
    {
        /// <summary>
        /// Turns a modified gamma, the offset from neutral with the sign reversed, into a gamma. For example, -0.2 gives 1.2.
        /// </summary>
        /// <param name="modifiedGamma">The modified gamma.</param>
        /// <returns>The gamma.</returns>
        public static double ModifiedGamma2Gamma(double modifiedGamma)
        {
            return 1.0 - modifiedGamma;
        }
    }
}
