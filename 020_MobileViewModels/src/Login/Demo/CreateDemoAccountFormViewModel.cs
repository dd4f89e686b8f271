/*
 * Backs the in-app form that creates a demo trading account, extending the shared create-account
 * form with a starting deposit and a one-line summary. A factory builds a deposit child view model
 * for the current currency, and a new one replaces it whenever the currency changes, carrying over
 * the typed amount. Value changes from the deposit child and from the advanced settings both
 * recompute the calculated summary. The deposit child is registered for validation, and any errors
 * disable the create command. Submitting hands the deposit, currency, leverage, arrangement and
 * swap-free flag to the demo account controller.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Connection;
using Common.ViewModels;
using Common.ViewModels.Formatting;
using Common.ViewModels.Login;
using Common.ViewModels.Services;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Account.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;

namespace Mobile.ViewModels.Login.Demo
{
	[Export(InstanceKind.PerDependency, typeof(ICreateDemoAccountFormViewModel))]
	public class CreateDemoAccountFormViewModel : CreateAccountFormViewModel, ICreateDemoAccountFormViewModel
	{
		readonly ICreateDemoTraderAccountController _createDemoTraderAccountController;
		readonly IFactory<string, IDepositViewModel> _depositViewModelFactory;
		readonly IMoneyFormatter _moneyFormatter;
		readonly ICalculatedField<string> _summary;

		IDepositViewModel _depositViewModel;

		public CreateDemoAccountFormViewModel(ICreateAccountSettings createDemoAccountSettings,
											  ICreateDemoTraderAccountController createAccountController,
											  ICreateDemoAccountPropertiesStorage createAccountDemoPropertiesStorage,
											  ICreateDemoAccountMessages createDemoAccountMessages,
											  IDefaultCurrencyDetectingServiceForDemoAccount defaultCurrencyDetectingServiceForDemoAccount,
											  IFactory<string, IDepositViewModel> depositViewModelFactory,
											  IConnectionManager connectionManager,
											  IFullScreenProgressService fullScreenProgressService,
											  IDialogService dialogService,
											  IAccountCreatedEventSource accountCreatedEventSource,
											  INavigationService navigationService,
											  IAnalyticService analyticService,
											  IAdvancedAccountSettingsViewModelFactory advancedAccountSettingsViewModelFactory,
											  ICreateDemoAccountLeveragesValueSource leveragesValueSource,
											  ICreateDemoAccountDefaultLeverageProvider createDemoAccountDefaultLeverageProvider,
											  IMoneyFormatter moneyFormatter)
			: base(createDemoAccountSettings,
				   createAccountController,
				   createAccountDemoPropertiesStorage,
				   createDemoAccountMessages,
				   defaultCurrencyDetectingServiceForDemoAccount,
				   connectionManager,
				   fullScreenProgressService,
				   dialogService,
				   navigationService,
				   accountCreatedEventSource,
				   analyticService,
				   advancedAccountSettingsViewModelFactory,
				   leveragesValueSource,
				   createDemoAccountDefaultLeverageProvider)
		{
			_depositViewModelFactory = depositViewModelFactory;
			_moneyFormatter = moneyFormatter;
			_createDemoTraderAccountController = createAccountController;
			// The deposit is built here because a currency is already available. DepositViewModel
			// is still null at this point, so this pass counts as initialization and keeps the
			// factory's starting amount.
			RecreateDepositViewModel();

			// The summary field is created after the deposit exists. FormatSummary also copes with
			// a null deposit by returning empty text.
			_summary = CalculatedFields.CreateCalculatedField(this, nameof(Summary), FormatSummary);
			// Value changes raised by the advanced settings recompute the summary. Dispose removes
			// this handler.
			AdvancedAccountSettingsViewModel.ValueChanged += RefreshSummary;
		}

		public override string Summary => _summary.Value;

		public IDepositViewModel DepositViewModel
		{
			get => _depositViewModel;
			private set
			{
				// An unchanged reference returns early, which avoids a redundant PropertyChanged
				// notification.
				if (_depositViewModel == value)
				{
					return;
				}

				_depositViewModel = value;
				RaisePropertyChanged(nameof(DepositViewModel));
			}
		}

		protected override void OnErrorsChanged()
		{
			base.OnErrorsChanged();
			// CanCreateAccount depends on HasErrors, so the command must re-query whether it can
			// run each time the error set changes.
			CreateAccountCommand.RaiseCanExecuteChanged();
		}

		void RefreshSummary()
		{
			_summary.Refresh();
		}

		/// <summary>
		/// Produces "{arrangement}, {deposit}, 1:{leverage}". The arrangement is written by its
		/// enum name, and a leverage of 500 ends the text with "1:500". The result is empty until a
		/// deposit view model exists.
		/// </summary>
		string FormatSummary()
		{
			if (DepositViewModel == null)
			{
				return string.Empty;
			}

			decimal depositViewModel = DepositViewModel.Value;
			string deposit = _moneyFormatter.FormatWithPrefixAsSign(depositViewModel, Currency);
			AccountArrangementType accountArrangementType = AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value;
			long leverage = AdvancedAccountSettingsViewModel.Leverage.Value;
			return string.Format("{0}, {1}, 1:{2}", accountArrangementType, deposit, leverage);
		}

		protected override void OnCreateAccount()
		{
			// Every value is read at submit time from the deposit child and the advanced settings.
			// The creation reason passed here is always Manual.
			_createDemoTraderAccountController.Create(DepositViewModel.Value,
													  Currency,
													  AdvancedAccountSettingsViewModel.Leverage.Value,
													  AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value,
													  AdvancedAccountSettingsViewModel.IsSwapFree,
													  AccountCreationReason.Manual);
		}

		protected override bool CanCreateAccount()
		{
			// Adds this form's own validation state to the base conditions, so an invalid deposit
			// keeps the command disabled.
			return !HasErrors && base.CanCreateAccount();
		}

		protected override void OnCurrencyChanged(string latestValue)
		{
			base.OnCurrencyChanged(latestValue);
			// A deposit view model is bound to one currency when it is created, so a new one is
			// built for the new currency before the summary is refreshed.
			RecreateDepositViewModel();
			_summary.Refresh();
		}

		void RecreateDepositViewModel()
		{
			// On a rebuild the old amount is saved first. The old child is then unhooked from the
			// summary, removed from validation and disposed before it is replaced. For example,
			// 5000 typed before a currency switch is still 5000 afterwards, with no conversion.
			decimal depositValue = default(decimal);
			bool isInitialization = DepositViewModel == null;
			if (DepositViewModel != null)
			{
				depositValue = DepositViewModel.Value;
				DepositViewModel.ValueChanged -= RefreshSummary;
				RemoveChildrenFromValidation(DepositViewModel);
				DepositViewModel.Dispose();
			}

			DepositViewModel = _depositViewModelFactory.Create(Currency);
			DepositViewModel.ValueChanged += RefreshSummary;
			AddChildrenForValidation(DepositViewModel);

			// On the first build the factory's initial amount is kept, rather than being
			// overwritten with the default zero.
			if (!isInitialization)
			{
				DepositViewModel.Value = depositValue;
			}
		}

		/// <summary>
		/// Disposes the deposit child and detaches both summary handlers before the base class
		/// cleans up.
		/// </summary>
		public override void Dispose()
		{
			if (DepositViewModel != null)
			{
				DepositViewModel.Dispose();
				DepositViewModel.ValueChanged -= RefreshSummary;
			}

			AdvancedAccountSettingsViewModel.ValueChanged -= RefreshSummary;
			base.Dispose();
		}
	}
}
