/*
 * Declares a boolean editable KYC property that can also sit in the final section's property list,
 * and that exposes a collection of hyperlink view models.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Kyc.Sections.Final;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    public interface IKycProfileAgreementPropertyViewModel
        : IKycProfileEditablePropertyViewModel<bool>, IFinalSectionPropertyViewModel
    {
        UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; }
    }
}
