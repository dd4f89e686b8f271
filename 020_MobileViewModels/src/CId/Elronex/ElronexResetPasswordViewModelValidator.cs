/*
 * Checks the reset-password email with one rule: it must be non-empty, match the address pattern,
 * and not be flagged by a server rejection.
 */
using System.Text.RegularExpressions;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Elronex
{
    public class ElronexResetPasswordViewModelValidator : MobileValidatorBase<ElronexResetPasswordViewModel>
    {
        /// <summary>
        /// The constructor is private, so this is the only instance.
        /// </summary>
        public static readonly ElronexResetPasswordViewModelValidator Instance = new ElronexResetPasswordViewModelValidator();

        private static readonly Regex _emailRegex =
            new Regex(@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$",
                RegexOptions.IgnoreCase);

        private ElronexResetPasswordViewModelValidator()
        {
            AddRule(model => model.Email, ValidateEmail);
        }

        private static string ValidateEmail(ElronexResetPasswordViewModel viewmodel)
        {
            // The flag is checked first, so a server rejection marks even a well-formed address as
            // invalid.
            if (viewmodel.IsRequestFailedWithError || viewmodel.Email.IsNullOrEmpty() || !_emailRegex.IsMatch(viewmodel.Email))
            {
                return MobileStrings.PleaseEnterValidEmail;
            }

            return null;
        }
    }
}
