namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    /// <summary>
    /// A yes/no property of the KYC profile.
    /// </summary>
    public interface IKycProfileBooleanPropertyViewModel : IKycProfileEditablePropertyViewModel<bool>
    {
    }
}
