/*
 * Adds a typed, read-write Value to the base KYC property view model contract.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable
{
    public interface IKycProfileEditablePropertyViewModel<TValue> : IKycProfilePropertyViewModel
    {
        TValue Value { get; set; }
    }
}
