/*
 * Holds a settable limit on the number of digits allowed after the dot.
 */
namespace Mobile.ViewModels.Input
{
    public interface INumericValidatorParametersProvider
    {
        int MaxDigitsAfterDot { get; set; }
    }
}
