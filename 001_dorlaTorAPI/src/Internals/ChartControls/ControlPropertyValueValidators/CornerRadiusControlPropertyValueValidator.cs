namespace dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators
{
    /// <summary>
    /// Accepts a CornerRadius and stores it rebuilt through the constructor, so negative radii
    /// set through the property setters are stored as 0.
    /// </summary>
    internal class CornerRadiusControlPropertyValueValidator : IControlPropertyValueValidator
    {
        public ValidationResult Validate(object value)
        {
            if (!(value is CornerRadius cornerRadius))
            {
                return ValidationResult.FaultResult;
            }

            return ValidationResult.SuccessResult(new CornerRadius(cornerRadius.TopLeft, cornerRadius.TopRight,
                cornerRadius.BottomRight, cornerRadius.BottomLeft));
        }
    }
}
