/*
 * Runs the tabbed funds screen, which has one deposit tab and one withdrawal tab. The constructor
 * opens a child lifetime scope, and the tabs provider factory is resolved from that scope.
 * InitializeAsync then stores the amount, initializes the base, starts the close-screen service in
 * the child scope, selects the wanted tab, adds the provider's tabs and starts a screen monitor.
 * Whenever the selected tab changes, analytics events are tracked and a deposit-opened signal is
 * raised. Back navigation and Dispose decide what happens when the user leaves the screen.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Services.App;
using Mobile.Domain.Tutorial;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Analytic.Events;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
	[Export(InstanceKind.PerDependency, "FundsManagement", typeof(IFundsManagementViewModel), typeof(FundsManagementViewModel))]
	public class FundsManagementViewModel : TabbedPageViewModel<FundsManagementViewModelParameters, FundsManagementTabKind>,
		IFundsManagementViewModel
	{
		private readonly IAnalyticService _analyticService;
		private readonly IDepositScreenOpenEventSource _depositScreenOpenEventSource;
		private readonly IFactory<IFundsManagementScreenMonitor> _fundsManagementScreenMonitorFactory;
		private readonly IFundsManagementTabsProviderFactory _fundsManagementTabsProviderFactory;
		private readonly ILifetimeScope _lifetimeScope;
		private readonly IMultiAppNavigationService _multiAppNavigationService;

		/// <summary>
		/// Non-nullable, so a parameters object with Amount left unset sends 0, not null, to the
		/// deposit tab.
		/// </summary>
		private decimal _amount;
		private IFundsManagementScreenMonitor _fundsManagementScreenMonitor;
		private IFundsManagementTabsProvider _fundsManagementTabsProvider;

		public FundsManagementViewModel(
			ILifetimeScope parentLifetimeScope,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
			IFactory<IFundsManagementScreenMonitor> fundsManagementScreenMonitorFactory,
			IDepositScreenOpenEventSource depositScreenOpenEventSource,
			IAnalyticService analyticService,
			ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
			IMultiAppNavigationService multiAppNavigationService,
			IScreenAnalyticService screenAnalyticService) :
			base(mainThreadDispatcher, 
				privateCancellationTokenFactory, 
				fluidOnBoardingRibbonViewModelFactory, 
				tutorialAvailabilityValueSource,
				screenAnalyticService)
		{
			_depositScreenOpenEventSource = depositScreenOpenEventSource;
			_analyticService = analyticService;
			_multiAppNavigationService = multiAppNavigationService;
			TabKindToViewModelTypeDictionary = CreateTabKindToViewModelDictionary();

			_fundsManagementScreenMonitorFactory = fundsManagementScreenMonitorFactory;
			// The child scope owns the per-screen services created here. Dispose releases it.
			_lifetimeScope = parentLifetimeScope.BeginLifetimeScope();
			// Resolved from the child scope, so the tab factory and the registry it uses belong to
			// this screen's scope.
			_fundsManagementTabsProviderFactory = _lifetimeScope.Create<IFundsManagementTabsProviderFactory>();
		}

		protected override Dictionary<FundsManagementTabKind, System.Type> TabKindToViewModelTypeDictionary { get; }

		public override string Title => MobileStrings.FundsManagement_Title;

		/// <summary>
		/// On the deposit tab, back leaves the screen and goes to the trade app. On any other tab,
		/// back returns to the deposit tab.
		/// </summary>
		public void HandleBackPressed()
		{
			if (SelectedTabViewModel is IDepositTabViewModel)
				_multiAppNavigationService.NavigateTo(AppKind.Trade, null, Core.Framework.Extension.Cancellation.PublicCancellationToken.None);
			else 
				SetSelectedTab(FundsManagementTabKind.Deposits);
		}

		/// <summary>
		/// Maps each tab kind to the interface its view model implements, so the base class can
		/// match a tab kind to a tab view model.
		/// </summary>
		private static Dictionary<FundsManagementTabKind, System.Type> CreateTabKindToViewModelDictionary()
		{
			return new Dictionary<FundsManagementTabKind, System.Type>
			{
				{
					FundsManagementTabKind.Withdrawal,
					typeof(IWithdrawalTabViewModel)
				},
				{
					FundsManagementTabKind.Deposits,
					typeof(IDepositTabViewModel)
				}
			};
		}

		/// <summary>
		/// When the deposit tab is selected, an analytics event is tracked and the deposit-opened
		/// event source is also raised for its listeners.
		/// </summary>
		protected override void OnSelectedTabViewModelChanged()
		{
			if (SelectedTabViewModel is IWithdrawalTabViewModel)
			{
				_analyticService.Track(new WithdrawalOpenedAnalyticEvent());
			}
			if (SelectedTabViewModel is IDepositTabViewModel)
			{
				_analyticService.Track(new DepositScreenOpenedAnalyticEvent());
				_depositScreenOpenEventSource.Raise();
			}
		}

		/// <summary>
		/// The amount must be stored before InitializeTabs, because the tabs provider reads
		/// _amount.
		/// </summary>
		protected override async Task InitializeAsync(FundsManagementViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			_amount = parameters.Amount;

			await base.InitializeAsync(parameters, cancellationToken);

			_lifetimeScope.CreateAndInitializeCloseScreenService(this);
			InitializeTabs(parameters);

			_fundsManagementScreenMonitor = _fundsManagementScreenMonitorFactory.Create();
		}

		/// <summary>
		/// The desired tab kind is set first and the tab view models are added afterwards. The
		/// mapping above matches that kind to the deposit or withdrawal tab once the tabs exist.
		/// </summary>
		private void InitializeTabs(FundsManagementViewModelParameters parameters)
		{
			SetSelectedTab(parameters.DesiredTabKind);

			// The provider is kept in a field so that Dispose can unregister and dispose the tabs
			// it registered.
			_fundsManagementTabsProvider = _fundsManagementTabsProviderFactory.Create(_amount);
			AddTabs(_fundsManagementTabsProvider.Tabs);
		}

		/// <summary>
		/// The monitor and the provider are null if the screen is disposed before initialization
		/// reached them, hence the null checks.
		/// </summary>
		public override void Dispose()
		{
			_lifetimeScope.Dispose();
			_fundsManagementScreenMonitor?.Dispose();
			_fundsManagementTabsProvider?.Dispose();
			base.Dispose();
		}
	}
}
