/*
 * A single shared validator with one rule on AccountName. A name whose length reaches the domain
 * maximum gets a localized error that carries that maximum; otherwise null means the name is
 * valid.
 */
using Mobile.LocalizedStrings;
using Common.ViewModels.Validation;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Mobile.ViewModels.Validation;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Accounts
{
	[Export(InstanceKind.Single, typeof(ITradingAccountViewModelValidator))]
	public class TradingAccountViewModelValidator : MobileValidatorBase<ITradingAccountViewModel>, ITradingAccountViewModelValidator
	{
		public TradingAccountViewModelValidator()
		{
			AddRule(nameof(ITradingAccountViewModel.AccountName), Validate);
		}

		private static string Validate(ITradingAccountViewModel viewModel)
		{
			// The check is >=, so the name must be strictly shorter than the maximum. With a
			// maximum of 20, a 19-character name passes and a 20-character name fails.
			return viewModel.AccountName.Length >= Common.Domain.Constants.TradingAccountMaximumAccountNameLength
				? MobileStrings.AccountNameShouldContainLessThan_0_Symbols.Format(Common.Domain.Constants.TradingAccountMaximumAccountNameLength)
				: null;
		}
	}
}
