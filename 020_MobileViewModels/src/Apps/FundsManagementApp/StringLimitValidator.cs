/*
 * Flags text of 256 or more characters as an error. Null or empty text always passes.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
	[Export(InstanceKind.Single, "FundsManagement", typeof(IStringLimitValidator))]
	public class StringLimitValidator : IStringLimitValidator
	{
		public bool HasError(string value)
		{
			if (value.IsNullOrEmpty())
				return false;
			// For example, 255 characters passes and 256 characters fails.
			return value.Length >= 256;
		}

		public string ErrorMessage => MobileStrings.Validation_String_Limit256;
	}
}
