/*
 * Attaches one rule to the date property's Value that delegates to the shared minimum-age check.
 * The rule returns that check's message when it fails and null when it passes, so the age logic
 * lives in one place.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IDateOfBirthPropertyValidator))]
    public class DateOfBirthPropertyValidator :
        Mobile.ViewModels.Validation.MobileValidatorBase<IKycProfileDatePropertyViewModel>,
        IDateOfBirthPropertyValidator
    {
        private readonly IKycProfileMinAgeValidator _kycProfileMinAgeValidator;

        public DateOfBirthPropertyValidator(IKycProfileMinAgeValidator kycProfileMinAgeValidator)
        {
            _kycProfileMinAgeValidator = kycProfileMinAgeValidator;

            AddRule(nameof(IKycProfileDatePropertyViewModel.Value), Validate);
        }

        private string Validate(IKycProfileDatePropertyViewModel viewModel)
        {
            if (_kycProfileMinAgeValidator.HasError(viewModel))
            {
                return _kycProfileMinAgeValidator.ErrorMessage;
            }

            return null;
        }
    }
}
