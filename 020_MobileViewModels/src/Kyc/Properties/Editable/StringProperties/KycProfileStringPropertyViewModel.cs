/*
 * String specialization of the editable KYC property that also carries a StringPropertyKind, fixed
 * at construction and defaulting to SingleLineCapText.
 */
using Common.ViewModels.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public class KycProfileStringPropertyViewModel : KycProfileEditablePropertyViewModel<string>,
        IKycProfileStringPropertyViewModel
    {
        public KycProfileStringPropertyViewModel(object model,
            string title,
            int? groupId,
            IKycProfileValueAdapter<string> adapter,
            IAbstractValidator validator,
            StringPropertyKind kind = StringPropertyKind.SingleLineCapText)
            : base(title, groupId, adapter, validator)
        {
            Kind = kind;
        }

        public StringPropertyKind Kind { get; }
    }
}
