/*
 * Flags a birth date on or after the date 18 years before the local service's current date,
 * meaning a person not yet 18. An empty date passes. The cutoff is taken at midnight, so any time
 * on the cutoff day is flagged as well.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    using Common.Domain.Time;
    using Core.Container.Attributes;
    using LocalizedStrings;

    [Export(InstanceKind.Single, typeof(IKycProfileMinAgeValidator))]
    public class KycProfileMinAgeValidator : IKycProfileMinAgeValidator
    {
        private readonly ILocalTimeService _localTimeService;

        public KycProfileMinAgeValidator(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public bool HasError(IKycProfileDatePropertyViewModel viewModel)
        {
            var validateAge = _localTimeService.LocalUtcNow.AddYears(-18).Date;
            var value = viewModel.Value;

            return value.HasValue && value.Value >= validateAge;
        }

        public string ErrorMessage => MobileStrings.ProfileManagement_UserAgeIsUnder18YearsOldErrorMessage;
    }
}
