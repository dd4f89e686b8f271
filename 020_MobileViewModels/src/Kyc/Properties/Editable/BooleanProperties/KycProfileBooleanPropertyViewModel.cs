namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    using Common.ViewModels.Validation;
    using ValueAdapters;

    /// <summary>
    /// Represents some property in KYC which could be represented by Boolean value
    /// </summary>
    public class KycProfileBooleanPropertyViewModel :
        KycProfileEditablePropertyViewModel<bool>, IKycProfileBooleanPropertyViewModel
    {
        /// <summary>
        /// The model argument is accepted but never passed on or stored.
        /// </summary>
        public KycProfileBooleanPropertyViewModel(
            object model,
            string title,
            int? groupId,
            IKycProfileValueAdapter<bool> valueAdapter,
            IAbstractValidator validator) : base(title, groupId, valueAdapter, validator)
        {
        }
    }
}
