/*
 * Validates the sign-up form with three rules, registered by property name on the view model
 * interface: email, password and phone number. Each rule returns a localized message when it
 * rejects a value and null when it accepts it. The email pattern is the same case-insensitive
 * pattern used on the reset-password page.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    [Export(InstanceKind.PerDependency, typeof(ISolsatoCIdCreateAccountViewModelValidator))]
    public class SolsatoCIdCreateAccountViewModelValidator : MobileValidatorBase<ISolsatoCIdCreateAccountViewModel>, ISolsatoCIdCreateAccountViewModelValidator
    {
        private static readonly Regex _emailRegex =
            new Regex(@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$",
                RegexOptions.IgnoreCase);

        /// <summary>
        /// An optional leading plus, then only digits, hyphens and spaces. The whole pattern is
        /// optional, so it also matches an empty string, which the null-or-empty check in
        /// ValidatePhoneNumber rejects first.
        /// </summary>
        private static readonly Regex _phoneNumberRegex = new Regex(@"^([\+]?[\d\- ]+)?$");

        public SolsatoCIdCreateAccountViewModelValidator()
        {
            AddRule(nameof(ISolsatoCIdCreateAccountViewModel.EmailOrCTraderId), ValidateEmail);
            AddRule(nameof(ISolsatoCIdCreateAccountViewModel.Password), ValidatePassword);
            AddRule(nameof(ISolsatoCIdCreateAccountViewModel.PhoneNumber), ValidatePhoneNumber);
        }

        private string ValidatePhoneNumber(ISolsatoCIdCreateAccountViewModel viewModel)
        {
            var phoneNumber = viewModel.PhoneNumber;

            // Needs a non-empty value, a pattern match and at least four digits. For example, +1
            // 555-0100 passes with 8 digits, while +12-3 matches the pattern but fails with only 3
            // digits.
            if (phoneNumber.IsNullOrEmpty() || !_phoneNumberRegex.IsMatch(phoneNumber) || phoneNumber.Count(char.IsDigit) < 4)
            {
                return MobileStrings.PleaseEnterValidPhoneNumber;
            }

            return null;
        }

        private static string ValidatePassword(ISolsatoCIdCreateAccountViewModel viewModel)
        {
            var password = viewModel.Password;

            // Only the length is checked. Any five characters pass, spaces and symbols included,
            // while four fail.
            if (password.IsNullOrEmpty() || password.Length < 5)
            {
                return MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers;
            }

            return null;
        }

        private static string ValidateEmail(ISolsatoCIdCreateAccountViewModel viewModel)
        {
            // Empty and malformed addresses both get the same message.
            if (viewModel.EmailOrCTraderId.IsNullOrEmpty())
            {
                return MobileStrings.PleaseEnterValidEmail;
            }

            if (!_emailRegex.IsMatch(viewModel.EmailOrCTraderId))
            {
                return MobileStrings.PleaseEnterValidEmail;
            }

            return null;
        }
    }
}
