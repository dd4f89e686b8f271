/*
 * Account selector used when starting to copy. It lists selector item view models in a UI-thread
 * collection, holds the nullable selected account, and shows broker title, details and a tooltip
 * command. For the selected account it exposes deposit asset name and digits value sources. It
 * also serves as a selected account provider, raises property changes, and must be disposed.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using JetBrains.Annotations;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
	public interface IAccountSelectorViewModel : IViewModelWithRaisePropertyChanged, ISelectedAccountProvider, IDisposable
	{
		bool IsVisible { get; }
		UIThreadCollection<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; }

		/// <summary>
		/// Null means no account is selected. The setter is annotated UsedImplicitly, so code
		/// analysis treats it as used even without direct callers.
		/// </summary>
		ICopyAccountSelectorItemViewModel? SelectedAccount { get; [UsedImplicitly] set; }

		string BrokerTitle { get; }
		string BrokerDetails { get; }

		IMobileCommand InfoTooltipCommand { get; }

		IDepositAssetNameValueSource SelectedAccountDepositAssetNameValueSource { get; }
		IDepositAssetDigitsEagerValueSource SelectedAccountDepositAssetDigitsValueSource { get; }

		/// <summary>
		/// Selects the account matching the given parameters.
		/// </summary>
		void SetSelectedAccountByAccountParameters(ParentAccountParameters parameters);
	}
}
