/*
 * Returns null when the text passes HasChars, and otherwise a localized message saying the value
 * cannot be null or empty.
 */
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation
{
	public class DefaultDialogTextValidator : IDialogTextValidator
	{
		public string GetErrorMessage(string value)
		{
			if (value.HasChars())
			{
				return null;
			}

			return MobileStrings.ValueCannotBeNullOrEmpty;
		}
	}
}
