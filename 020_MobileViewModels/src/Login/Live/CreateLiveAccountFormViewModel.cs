/*
 * Form view model for opening a live account. It extends the shared create-account form with a
 * flag for showing the leverage info message and a one-line summary of arrangement type, currency
 * and leverage. The summary is a calculated field, rebuilt whenever the advanced settings raise
 * ValueChanged or the currency changes. Submitting passes the chosen currency, leverage,
 * arrangement type and swap-free flag to the live trader account controller. Dispose unhooks the
 * settings handler and releases the visibility flag before the base cleanup runs.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.ViewModels.Threading;
using Common.ViewModels.Login;
using Mobile.ViewModels.Services;
using Common.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Common.Domain.Connection;
using Common.Domain.Account;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Threading;
using Core.Container;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Navigation;
using Mobile.Domain.Account.Events;
using Common.Domain.Analytic;
using Mobile.LocalizedStrings.Symbols;
using Mobile.LocalizedStrings;
using Core.GuiSettings.Model;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Login.Live
{
	/// <summary>
	/// A new instance is made per resolution, so whoever creates the form must dispose it to drop
	/// its settings subscription.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(ICreateLiveAccountFormViewModel), typeof(CreateLiveAccountFormViewModel))]
	public class CreateLiveAccountFormViewModel : CreateAccountFormViewModel, ICreateLiveAccountFormViewModel
	{
		/// <summary>
		/// Held here so OnCreateAccount can call Create with the live-specific argument list.
		/// </summary>
		private readonly ICreateLiveTraderAccountController _createLiveTraderAccountController;
		private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;
		private readonly ICalculatedField<string> _summaryField;

		public CreateLiveAccountFormViewModel(ICreateAccountSettings createAccountSettings,
			ICreateLiveAccountPropertiesStorage createLiveAccountPropertiesStorage,
			ICreateLiveAccountMessages createLiveAccountMessages,
			IDefaultCurrencyDetectingServiceForLiveAccount defaultCurrencyDetectingServiceForLiveAccount,
			IConnectionManager connectionManager,
			IFullScreenProgressService fullScreenProgressService,
			IDialogService dialogService,
			ICreateLiveTraderAccountController createLiveTraderAccountController,
			IFactory<ICreateLiveAccountLeverageInfoMessageVisibilityValueSource> leverageInfoMessageVisibilityValueSourceFactory,
			INavigationService navigationService,
			IAccountCreatedEventSource accountCreatedEventSource,
			IAnalyticService analyticService,
			IAdvancedAccountSettingsViewModelFactory advancedAccountSettingsViewModelFactory,
			ICreateLiveAccountLeveragesValueSource leveragesValueSource,
			ICreateLiveAccountDefaultLeverageProvider createLiveAccountDefaultLeverageProvider,
			ISymbolNameTranslatorService symbolNameTranslatorService)
			: base(createAccountSettings, 
				createLiveTraderAccountController, 
				createLiveAccountPropertiesStorage,
				createLiveAccountMessages,
				defaultCurrencyDetectingServiceForLiveAccount,
				connectionManager,
				fullScreenProgressService,
				dialogService,
				navigationService,
				accountCreatedEventSource,
				analyticService,
				advancedAccountSettingsViewModelFactory,
				leveragesValueSource,
				createLiveAccountDefaultLeverageProvider)
		{
			_createLiveTraderAccountController = createLiveTraderAccountController;
			_symbolNameTranslatorService = symbolNameTranslatorService;
			// Each form gets its own value source, wrapped for thread-safe binding, and the form
			// disposes it.
			IsLeverageInfoMessageVisible = leverageInfoMessageVisibilityValueSourceFactory.Create().ToThreadSafeViewModel();
			// The value comes from FormatSummary and is recomputed when RefreshSummary runs.
			_summaryField = this.CreateCalculatedField(nameof(Summary), FormatSummary);
			// The settings view model holds a reference to this form through the handler until
			// Dispose removes it.
			AdvancedAccountSettingsViewModel.ValueChanged += RefreshSummary;
		}
		
		public override string Summary => _summaryField.Value;

		public IThreadSafeValueSourceViewModel<bool> IsLeverageInfoMessageVisible { get; }

		private void RefreshSummary()
		{
			_summaryField.Refresh();
		}

		/// <summary>
		/// For leverage 100 the text ends in ", 1:100". The arrangement type is written with its
		/// enum text, and the currency is passed through the symbol translator with its suffix.
		/// </summary>
		private string FormatSummary()
		{
			AccountArrangementType accountArrangementType = AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value;
			long leverage = AdvancedAccountSettingsViewModel.Leverage.Value;
			string liveCurrency = _symbolNameTranslatorService.Translate(Currency, symbolSuffix: true);

			return $"{accountArrangementType}, {liveCurrency}, 1:{leverage}";
		}

		/// <summary>
		/// The summary reads Currency, so it is rebuilt after every currency change.
		/// </summary>
		protected override void OnCurrencyChanged(string latestValue)
		{
			base.OnCurrencyChanged(latestValue);
			RefreshSummary();
		}

	    /// <summary>
	    /// Reads the advanced-settings values at the moment of submission. The literal false and
	    /// AccountCreationReason.Auto are the same for every live form.
	    /// </summary>
	    protected override void OnCreateAccount()
	    {
		    _createLiveTraderAccountController.Create(Currency, AdvancedAccountSettingsViewModel.Leverage.Value, AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value,
			    AdvancedAccountSettingsViewModel.IsSwapFree, false, AccountCreationReason.Auto);
	    }
		
		public override void Dispose()
		{
			// Unhooked first, so a late settings change cannot refresh the summary of a disposed
			// form.
			AdvancedAccountSettingsViewModel.ValueChanged -= RefreshSummary;
			IsLeverageInfoMessageVisible.Dispose();
			base.Dispose();
		}
	}
}
