/*
 * Checks the phone field's Value with a single rule that returns the first failing message, or
 * null when the number passes. Empty input, disallowed characters and too few digits are the three
 * failures, tested in that order.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation
{
    [Export(InstanceKind.PerDependency, typeof (IKycProfilePhonePropertyViewModelValidator))]
    public class KycProfilePhonePropertyViewModelValidator :
        MobileValidatorBase<IKycProfileStringPropertyViewModel>, IKycProfilePhonePropertyViewModelValidator
    {
        /// <summary>
        /// Accepts an optional leading plus followed by digits, hyphens and spaces, e.g. "+44
        /// 20-123". The outer group is optional, so an empty string would also match, but empty
        /// input has already been rejected above.
        /// </summary>
        private static readonly Regex _phoneNumberRegex = new Regex(@"^([\+]?[\d\- ]+)?$");

        public KycProfilePhonePropertyViewModelValidator()
        {
            AddRule(nameof(IKycProfileEditablePropertyViewModel<string>.Value), ValidatePhoneNumber);
        }

        private static string ValidatePhoneNumber(IKycProfileStringPropertyViewModel viewModel)
        {
            var value = viewModel.Value;
            if (viewModel.Value.IsNullOrEmpty())
            {
                return string.Format(MobileStrings.ProfileManagement__0__must_be_provided, MobileStrings.Phone);
            }

            if (!_phoneNumberRegex.IsMatch(value))
            {
                return MobileStrings.PleaseEnterValidPhoneNumber;
            }

            // Separators are not counted: "+1 23-4" has four digits and fails, while "+1 234-5"
            // has five and passes.
            var count = value.Count(char.IsDigit);
            return count < 5 ? MobileStrings.PleaseEnterValidPhoneNumber : null;
        }
    }
}
