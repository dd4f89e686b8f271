/*
 * Holds the login page's validation rules. The address or ID only has to be non-empty, with no
 * format check. The password needs at least five characters. Each rule returns its message, or
 * null when the value passes.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.PerDependency, typeof(CIdLoginViewModelValidator))]
    public class CIdLoginViewModelValidator : MobileValidatorBase<CIdLoginViewModel>
    {
        public CIdLoginViewModelValidator()
        {
            AddRule(nameof(CIdLoginViewModel.EmailOrPellaro), ValidateEmailOrPellaRo);
            AddRule(nameof(CIdLoginViewModel.Password), ValidatePassword);
        }

        private static string ValidatePassword(CIdLoginViewModel viewModel)
        {
            var password = viewModel.Password;
            // Example: null, "" or "abcd" get the message; "abcde" passes.
            return password.IsNullOrEmpty() || password.Length < 5 ? MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers : null;
        }

        private static string ValidateEmailOrPellaRo(CIdLoginViewModel viewModel)
        {
            return viewModel.EmailOrPellaro.IsNullOrEmpty() ? MobileStrings.PELLARO_PleaseEnterYourEmailOrPELLARO : null;
        }
    }
}
