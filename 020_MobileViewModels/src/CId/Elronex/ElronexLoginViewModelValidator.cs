/*
 * Holds the login rules for ElronexLoginViewModel: a non-empty address or ID and a password of at
 * least five characters. The constructor is private, so the static Instance is the only one.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.CId.Elronex
{
    public class ElronexLoginViewModelValidator : MobileValidatorBase<ElronexLoginViewModel>
    {
        public static readonly ElronexLoginViewModelValidator Instance = new ElronexLoginViewModelValidator();

        private ElronexLoginViewModelValidator()
        {
            AddRule(nameof(ElronexLoginViewModel.EmailOrPellaro), ValidateEmailOrPellaRo);
            AddRule(nameof(ElronexLoginViewModel.Password), ValidatePassword);
        }

        private static string ValidatePassword(ElronexLoginViewModel viewModel)
        {
            var password = viewModel.Password;
            // Only length is checked: "abcd" fails and "abcde" passes.
            return password.IsNullOrEmpty() || password.Length < 5 ? MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers : null;
        }

        private static string ValidateEmailOrPellaRo(ElronexLoginViewModel viewModel)
        {
            return viewModel.EmailOrPellaro.IsNullOrEmpty() ? MobileStrings.PELLARO_PleaseEnterYourEmailOrPELLARO : null;
        }
    }
}
