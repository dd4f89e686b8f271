/*
 * Checks numeric indicator parameters against the minimum and maximum in their metadata and builds
 * localized error text. An empty string means no error. Only int and double parameters are
 * checked; any other type passes. The message always describes the full allowed range, so the same
 * text serves a value that is too low and one that is too high.
 */
using Mobile.CrossDomain.Metadata;
using Mobile.LocalizedStrings;

namespace Mobile.AlgoModel.Indicators {
    public static class NumericParametersValidator {
        public static string GetError(ParameterMetadata parameterMetadata, object value) {
            if (parameterMetadata.ValueType == typeof (int) || parameterMetadata.ValueType == typeof (double)) {
                return GetNumericError(parameterMetadata, value);
            }
            return string.Empty;
        }

        private static string GetNumericError(ParameterMetadata parameterMetadata, object value) {
            if (parameterMetadata.MinValue != null) {
                var val = System.Convert.ToDouble(value);
                var min = System.Convert.ToDouble(parameterMetadata.MinValue);
                if (val < min) {
                    // Example: min 1, max 100 and value 0 returns the 'between 1 and 100' text,
                    // not a text about the lower bound alone.
                    return GetMessage(parameterMetadata);
                }
            }

            // The maximum is only checked once the value has passed the minimum check, or when no
            // minimum is set.
            if (parameterMetadata.MaxValue != null) {
                var val = System.Convert.ToDouble(value);
                var max = System.Convert.ToDouble(parameterMetadata.MaxValue);
                if (val > max) {
                    return GetMessage(parameterMetadata);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Chooses one of eight localized templates, depending on which bounds exist and whether
        /// the type is int (integer wording) or anything else (decimal wording). FriendlyName goes
        /// into slot 0 and the bounds into slots 1 and 2.
        /// </summary>
        public static string GetMessage(ParameterMetadata parameterMetadata) {
            var min = parameterMetadata.MinValue;
            var max = parameterMetadata.MaxValue;
            if (min == null && max == null) {
                return parameterMetadata.ValueType == typeof(int) ?
                    string.Format(MobileStrings.NumericParametersValidator_0_MustBeAnInteger, parameterMetadata.FriendlyName) :
                    string.Format(MobileStrings.NumericParametersValidator_0_MustBeADecimal, parameterMetadata.FriendlyName);
            }

            if (min != null && max != null) {
                return parameterMetadata.ValueType == typeof(int) ?
                    string.Format(MobileStrings.NumericParametersValidator_0_MustBeAnIntegerBetween_1_and_2, parameterMetadata.FriendlyName, min, max) :
                    string.Format(MobileStrings.NumericParametersValidator_0_MustBeADecimalBetween_1_and_2, parameterMetadata.FriendlyName, min, max);
            }

            if (min != null) {
                return parameterMetadata.ValueType == typeof(int) ?
                    string.Format(MobileStrings.NumericParametersValidator_0_MustBeAnIntegerGreaterThanOrEqualTo_1, parameterMetadata.FriendlyName, min) :
                    string.Format(MobileStrings.NumericParametersValidator_0_MustBeADecimalGreaterThanOrEqualTo_1, parameterMetadata.FriendlyName, min);
            }

            // This branch is reached only when min is null and max is not.
            return parameterMetadata.ValueType == typeof(int) ?
                string.Format(MobileStrings.NumericParametersValidator_0_MustBeAnIntegerLessThanOrEqualTo_1, parameterMetadata.FriendlyName, max) :
                string.Format(MobileStrings.NumericParametersValidator_0_MustBeADecimalLessThanOrEqualTo_1, parameterMetadata.FriendlyName, max);
        }
    }
}
