/*
 * Checks text typed into a numeric field. The text must match a pattern built from the provider's
 * current number of decimal places. It must also either parse as a decimal within the app's
 * supported range or be the empty or lone-minus text seen while typing. The regex is cached and
 * rebuilt only when that decimal count changes.
 */
namespace Mobile.ViewModels.Input
{
    using Core.Framework.Extension.Extensions;
    using System.Text.RegularExpressions;

    /// <summary>
    ///     Validates a numeric input
    /// </summary>
    public class NumericValidator
    {
        private const string IntegerPattern = @"^-?\d*$";
        private const string EmptyOrMinusPattern = @"^-?$";
        /// <summary>
        /// Format template in which doubled braces escape the quantifier. With 2 decimals it
        /// becomes ^-?\d+\.?\d{0,2}$.
        /// </summary>
        private const string FractionalPattern = @"^-?\d+\.?\d{{0,{0}}}$";

        private readonly INumericValidatorParametersProvider _parametersProvider;
        private int _cachedMaxDigitsAfterDot;
        private Regex _cachedNullableNumericRegex;

        public NumericValidator(INumericValidatorParametersProvider parametersProvider)
        {
            _parametersProvider = parametersProvider;
        }

        private static Regex CreateNullableNumericRegex(int maxDigitsAfterDot)
        {
            // With zero decimals the integer pattern is used alone, and it already accepts empty
            // text and a lone minus. Otherwise the alternation adds those two cases in front of
            // the fractional pattern.
            return new Regex(maxDigitsAfterDot == 0 ? IntegerPattern : EmptyOrMinusPattern+"|"+string.Format(FractionalPattern, maxDigitsAfterDot));
        }

        public bool Validate(string stringValue)
        {
            if (stringValue == null)
            {
                return true;
            }

            // The range check uses the shared supported bounds, and its result matters only once
            // the regex has matched.
            var result = decimal.TryParse(stringValue, out var alreadyParsedDecimal)
                         && new decimal(Common.Domain.Constants.MinSupportedNumericValue) <= alreadyParsedDecimal
                         && alreadyParsedDecimal <= new decimal(Common.Domain.Constants.MaxSupportedNumericValue);

            if (GetOrCreateRegex().IsMatch(stringValue))
            {
                // Empty text and "-" pass even though they do not parse. With 2 decimals, "1.234"
                // fails the regex and returns false.
                return (stringValue.IsNullOrEmpty() || stringValue == "-") || result;
            }

            return false;
        }

        /// <summary>
        /// The cache starts with 0 and no regex, so the null check forces a build on the first call
        /// even when the provider reports 0.
        /// </summary>
        private Regex GetOrCreateRegex()
        {
            var maxDigitsAfterDot = _parametersProvider.MaxDigitsAfterDot;

            if (_cachedMaxDigitsAfterDot == maxDigitsAfterDot && _cachedNullableNumericRegex != null)
            {
                return _cachedNullableNumericRegex;
            }

            _cachedMaxDigitsAfterDot = maxDigitsAfterDot;
            _cachedNullableNumericRegex = CreateNullableNumericRegex(_cachedMaxDigitsAfterDot);
            return _cachedNullableNumericRegex;
        }
    }
}
