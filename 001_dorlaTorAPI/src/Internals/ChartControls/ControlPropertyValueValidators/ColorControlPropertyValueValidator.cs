namespace dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators
{
    /// <summary>
    /// Accepts a Color, or a string read first as a color name and then as a hex value; a string
    /// that is neither fails.
    /// </summary>
    internal class ColorControlPropertyValueValidator : IControlPropertyValueValidator
    {
        public ValidationResult Validate(object value)
        {
            if (value is Color color)
            {
                return ValidationResult.SuccessResult(color);
            }

            if (value is string colorString)
            {
                var parsedColor = Color.FromName(colorString);

                if (parsedColor == Color.Empty)
                {
                    parsedColor = Color.FromHex(colorString);
                }

                if (parsedColor != Color.Empty)
                {
                    return ValidationResult.SuccessResult(parsedColor);
                }
            }

            return ValidationResult.FaultResult;
        }
    }
}
