using System;

namespace dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators
{
    /// <summary>
    /// Accepts a value of exactly type T (null never passes), optionally also checked by a
    /// predicate, and stores it unchanged.
    /// </summary>
    internal class ControlPropertyValueValidator : IControlPropertyValueValidator
    {
        private readonly Func<object, bool> _isValid;

        private ControlPropertyValueValidator(Func<object, bool> isValid)
        {
            _isValid = isValid;
        }

        public static IControlPropertyValueValidator Create<T>()
        {
            return new ControlPropertyValueValidator(value => value is T);
        }

        public static IControlPropertyValueValidator Create<T>(Func<T, bool> isValid)
        {
            return new ControlPropertyValueValidator(value => value is T typedValue && isValid(typedValue));
        }

        public ValidationResult Validate(object value)
        {
            return _isValid(value) ? ValidationResult.SuccessResult(value) : ValidationResult.FaultResult;
        }
    }
}
