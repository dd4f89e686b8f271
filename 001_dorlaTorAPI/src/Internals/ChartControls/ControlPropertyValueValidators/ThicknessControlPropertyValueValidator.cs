namespace dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators
{
    /// <summary>
    /// Accepts a Thickness. Unless negative sides are allowed they are stored as 0, the same rule
    /// the control setters apply.
    /// </summary>
    internal class ThicknessControlPropertyValueValidator : IControlPropertyValueValidator
    {
        private readonly bool _allowNegative;

        public ThicknessControlPropertyValueValidator(bool allowNegative)
        {
            _allowNegative = allowNegative;
        }

        public ValidationResult Validate(object value)
        {
            if (!(value is Thickness thickness))
            {
                return ValidationResult.FaultResult;
            }

            return ValidationResult.SuccessResult(new Thickness(thickness, _allowNegative));
        }
    }
}
