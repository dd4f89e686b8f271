using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation
{
	[Export(InstanceKind.Single, typeof(IEmailValidator))]
	public class EmailValidator : IEmailValidator
	{
		public string TryToGetErrorMessage(string email)
		{
			// Null or empty counts as invalid. The pattern matches letters regardless of case.
			return email.IsNullOrEmpty() || !_emailRegex.IsMatch(email) ? MobileStrings.PleaseEnterValidEmail : null;
		}

		// consists of 2 parts: local part and domain: local@domain
		// domain should consist of at least one dot
		// tld of domain should consist of at least 2 letters
		private static readonly Regex _emailRegex =
			new Regex(
				@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$",
				RegexOptions.IgnoreCase);
	}
}
