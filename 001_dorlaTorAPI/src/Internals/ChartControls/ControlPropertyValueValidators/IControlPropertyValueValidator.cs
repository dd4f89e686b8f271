/*
 * Contract for checking one control property value, returning a ValidationResult.
 */
namespace dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators
{
    internal interface IControlPropertyValueValidator
    {
        ValidationResult Validate(object value);
    }
}
