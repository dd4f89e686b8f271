/*
 * HasError inspects a date property view model, and ErrorMessage gives the matching failure text.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    public interface IKycProfileMinAgeValidator
    {
        bool HasError(IKycProfileDatePropertyViewModel viewModel);

        string ErrorMessage { get; }
    }
}
