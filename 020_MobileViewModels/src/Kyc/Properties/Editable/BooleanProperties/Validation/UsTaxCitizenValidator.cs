/*
 * Validates the US tax citizen list property. Choosing true yields the localized notice that
 * services are not offered to US citizens, while false or no selection (null) yields no error. The
 * single rule is bound to SelectedValue.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties.Validation
{
    using Core.Container.Attributes;
    using LocalizedStrings;
    using Mobile.ViewModels.Kyc.Properties.Selectable;
    using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
    using Mobile.ViewModels.Validation;

    [Export(InstanceKind.Single, typeof(IUsTaxCitizenValidator))]
    public class UsTaxCitizenValidator :
        MobileValidatorBase<IKycProfileListPropertyViewModel<bool?>>,
        IUsTaxCitizenValidator
    {
        public UsTaxCitizenValidator()
        {
            AddRule(
                nameof(IKycProfileListPropertyViewModel<bool?>.SelectedValue),
                vm => vm.SelectedValue == true
                    ? MobileStrings.PleaseNoteThatWeDoNotOfferOurServicesToUsCitizens
                    : null);
        }
    }
}
