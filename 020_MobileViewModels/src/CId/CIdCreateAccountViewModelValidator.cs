/*
 * Holds the sign-up page's validation rules. The email must be non-empty and match a
 * case-insensitive address pattern. The password must be at least five characters long. Each rule
 * returns its message, or null when the value passes.
 */
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.PerDependency, typeof(ICIdCreateAccountViewModelValidator))]
    public class CIdCreateAccountViewModelValidator : MobileValidatorBase<CIdCreateAccountViewModel>, ICIdCreateAccountViewModelValidator
    {
        private static readonly Regex _emailRegex = new Regex(@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$", RegexOptions.IgnoreCase);

        public CIdCreateAccountViewModelValidator()
        {
            AddRule(nameof(CIdCreateAccountViewModel.EmailOrCTraderId), ValidateEmail);
            AddRule(nameof(CIdCreateAccountViewModel.Password), ValidatePassword);
        }

        private static string ValidatePassword(CIdCreateAccountViewModel viewModel)
        {
            var password = viewModel.Password;
            // Only length is checked: null, "" and "abcd" get the message, while "abcde" passes.
            return password.IsNullOrEmpty() || password.Length < 5 ? MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers : null;
        }

        private static string ValidateEmail(CIdCreateAccountViewModel viewModel)
        {
            if (viewModel.EmailOrCTraderId.IsNullOrEmpty())
                return MobileStrings.PleaseEnterValidEmail;

            // An empty address is caught above, so the regex only sees non-empty text.
            return !_emailRegex.IsMatch(viewModel.EmailOrCTraderId) ? MobileStrings.PleaseEnterValidEmail : null;
        }
    }
}
