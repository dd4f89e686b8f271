using System;
using System.Globalization;

namespace dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators
{
    /// <summary>
    /// Accepts any number within [minValue, maxValue] and stores it as a double, so an int such as
    /// 11 becomes 11.0. A NaN maxValue means no upper bound; a NaN value never passes.
    /// </summary>
    internal class DoubleControlPropertyValueValidator : IControlPropertyValueValidator
    {
        private readonly double _minValue;
        private readonly double _maxValue;

        public DoubleControlPropertyValueValidator(double minValue, double maxValue)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        public ValidationResult Validate(object value)
        {
            if (!(value is double || value is float || value is decimal || value is int || value is long ||
                  value is short || value is byte || value is uint || value is ulong || value is ushort || value is sbyte))
            {
                return ValidationResult.FaultResult;
            }

            var doubleValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            if (double.IsNaN(doubleValue) || doubleValue < _minValue ||
                (!double.IsNaN(_maxValue) && doubleValue > _maxValue))
            {
                return ValidationResult.FaultResult;
            }

            return ValidationResult.SuccessResult(doubleValue);
        }
    }
}
