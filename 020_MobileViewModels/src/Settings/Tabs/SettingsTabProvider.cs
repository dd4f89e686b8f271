/*
 * Supplies the settings screen with its tab view models and reports readiness while it builds
 * them. Construction starts a refresh, and every trading account switch starts another. Each
 * refresh waits for the trading account info repository, builds the four tabs on the first pass
 * only, and then recomputes which tabs the current account may see. The tab view models are
 * created once, registered with the active tab registry and kept across account switches, so only
 * the filtered list changes. Dispose unsubscribes from account switches and unregisters and
 * disposes the tabs if any were created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Settings.Tabs
{
	[Export(InstanceKind.PerDependency, typeof(ISettingsTabProvider))]
	public class SettingsTabProvider : ReadyStatusProviderBase, ISettingsTabProvider
	{
		private readonly ITradingAccountSwitchedEventSource _accountSwitchedEventSource;
		private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
		private readonly IFactory<IAlertsSettingsTabViewModel> _alertSettingsTabViewModelFactory;
		private readonly IFactory<IAssetsSettingsTabViewModel> _assetSettingsViewModelFactory;
		private readonly IFactory<IGeneralSettingsTabViewModel> _generalSettingsViewModelFactory;
		private readonly IFactory<IQuickTradeSettingsTabViewModel> _quickTradeSettingsViewModelFactory;
		private readonly ISingularAsyncOperation _refreshTabsOperation;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		private SettingTab[] _tabs;
		/// <summary>
		/// Null until the first refresh creates the tabs; Dispose checks this before unregistering
		/// them.
		/// </summary>
		private ITabViewModel[] _tabViewModels;

		public SettingsTabProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry,
			IFactory<IGeneralSettingsTabViewModel> generalSettingsViewModelFactory,
			IFactory<IAlertsSettingsTabViewModel> alertSettingsTabViewModelFactory,
			IFactory<IAssetsSettingsTabViewModel> assetSettingsViewModelFactory,
			IFactory<IQuickTradeSettingsTabViewModel> quickTradeSettingsViewModelFactory,
			ITradingAccountInfoRepository tradingAccountInfoRepository,
			ITradingAccountSwitchedEventSource accountSwitchedEventSource,
			ISingularAsyncOperationFactory singularAsyncOperationFactory)
		{
			_activeTabViewModelRegistry = activeTabViewModelRegistry;
			_generalSettingsViewModelFactory = generalSettingsViewModelFactory;
			_alertSettingsTabViewModelFactory = alertSettingsTabViewModelFactory;
			_assetSettingsViewModelFactory = assetSettingsViewModelFactory;
			_quickTradeSettingsViewModelFactory = quickTradeSettingsViewModelFactory;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;

			_accountSwitchedEventSource = accountSwitchedEventSource;
			_accountSwitchedEventSource.AccountSwitched += OnAccountSwitched;

			_refreshTabsOperation = singularAsyncOperationFactory.Create(RefreshTabs);
			_refreshTabsOperation.Start();
		}

		/// <summary>
		/// Empty until the first refresh completes, so readers before that see no tabs.
		/// </summary>
		public IEnumerable<ITabViewModel> FilteredTabViewModels { get; private set; } = new ITabViewModel[0];
		public Dictionary<SettingTabKind, Type> TabTypeByKind { get; private set; } = new Dictionary<SettingTabKind, Type>();

		private async Task RefreshTabs(IPublicCancellationToken cancellationToken)
		{
			// Readiness stays off for the whole refresh, including the wait for the account info
			// that the filter needs.
			IsReady = false;
			await _tradingAccountInfoRepository.ReadyAsync(cancellationToken);
			if (_tabs == null)
			{
				// ToArray runs the iterator once and calls each factory exactly once; later
				// refreshes reuse these tabs.
				_tabs = CreateTabs().ToArray();
				_tabViewModels = _tabs.Select(x => x.ViewModel)
					.ToArray();
				_activeTabViewModelRegistry.RegisterAll(_tabViewModels);
				// Maps each kind to the concrete runtime type of its view model; ToDictionary
				// would throw if two tabs shared a kind.
				TabTypeByKind = _tabs.ToDictionary(t => t.TabKind, t => t.ViewModel.GetType());
			}

			FilteredTabViewModels = GetFilteredTabViewModelsCollection(_tabs);
			IsReady = true;
		}

		private void OnAccountSwitched() => _refreshTabsOperation.Start();

		private IEnumerable<ITabViewModel> GetFilteredTabViewModelsCollection(SettingTab[] allTabs)
		{
			// The Assets tab is dropped when the account has IsFakeSpreadBetting set or its type
			// is SpreadBetting, and every other tab is always kept. Example: a SpreadBetting
			// account sees General, Alerts and QuickTrade.
			return allTabs.Where(t => t.TabKind != SettingTabKind.Assets || (!_tradingAccountInfoRepository.TradingAccountInfo.IsFakeSpreadBetting &&
				_tradingAccountInfoRepository.TradingAccountInfo.TraderAccountType != AccountType.SpreadBetting))
				.Select(x => x.ViewModel)
				.ToArray();
		}

		private IEnumerable<SettingTab> CreateTabs()
		{
			{
				var generalSettingsTabViewModel = _generalSettingsViewModelFactory.Create();
				yield return new SettingTab(SettingTabKind.General, generalSettingsTabViewModel);
			}
			{
				var alertsSettingsTabViewModel = _alertSettingsTabViewModelFactory.Create();
				yield return new SettingTab(SettingTabKind.Alerts, alertsSettingsTabViewModel);
			}
			{
				var assetsSettingsTabViewModel = _assetSettingsViewModelFactory.Create();
				yield return new SettingTab(SettingTabKind.Assets, assetsSettingsTabViewModel);
			}
			{
				var quickTradeSettingsTabViewModel = _quickTradeSettingsViewModelFactory.Create();
				yield return new SettingTab(SettingTabKind.QuickTrade, quickTradeSettingsTabViewModel);
			}
		}

		public void Dispose()
		{
			_accountSwitchedEventSource.AccountSwitched -= OnAccountSwitched;

			// Skipped if no refresh ever created the tabs.
			if (_tabViewModels != null)
				_activeTabViewModelRegistry.UnregisterAndDisposeAll(_tabViewModels);

			_refreshTabsOperation.Dispose();
		}
	}
}
