/*
 * Builds the deposit and withdrawal tabs for the funds screen and ties their lifetime to the
 * active-tab registry. The factory keeps the shared dependencies and makes a new provider for each
 * requested amount. The provider creates the tab view models at once in its constructor, registers
 * them, and unregisters and disposes them together on Dispose. The amount reaches only the deposit
 * tab.
 */
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
	public class FundsManagementTabsProvider : IFundsManagementTabsProvider
	{
		private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
		
		public FundsManagementTabsProvider(
			decimal? amount,
			IActiveTabViewModelRegistry activeTabViewModelRegistry,
			IFactory<decimal?, IDepositTabViewModel> depositTabViewModelFactory,
			IFactory<IWithdrawalTabViewModel> withdrawalTabViewModelFactory)
		{
			_activeTabViewModelRegistry = activeTabViewModelRegistry;

			// Deposit is first and withdrawal second; this array is the order in which the screen
			// adds the tabs.
			Tabs = new ITabViewModel[]
			{
				depositTabViewModelFactory.Create(amount),
				withdrawalTabViewModelFactory.Create()
			};
			
			// Tabs are registered as soon as they exist, so a provider must be disposed to take
			// them back out of the registry.
			_activeTabViewModelRegistry.RegisterAll(Tabs);
		}

		public ITabViewModel[] Tabs { get; }

		/// <summary>
		/// Unregisters and disposes exactly the tabs this instance created and registered.
		/// </summary>
		public void Dispose()
		{
			_activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
		}
	}

	[Export(InstanceKind.Single, "FundsManagement", typeof(IFundsManagementTabsProviderFactory))]
	public class FundsManagementTabsProviderFactory : IFundsManagementTabsProviderFactory
	{
		private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
		private readonly IFactory<decimal?, DepositTabViewModel> _depositTabViewModelFactory;
		private readonly IFactory<IWithdrawalTabViewModel> _withdrawalTabViewModelFactory;

		public FundsManagementTabsProviderFactory(
			IActiveTabViewModelRegistry activeTabViewModelRegistry,
			IFactory<decimal?, DepositTabViewModel> depositTabViewModelFactory,
			IFactory<IWithdrawalTabViewModel> withdrawalTabViewModelFactory)
		{
			_activeTabViewModelRegistry = activeTabViewModelRegistry;
			_depositTabViewModelFactory = depositTabViewModelFactory;
			_withdrawalTabViewModelFactory = withdrawalTabViewModelFactory;
		}

		/// <summary>
		/// Each call makes new tab view models. A null amount is passed unchanged to the deposit
		/// tab factory.
		/// </summary>
		public IFundsManagementTabsProvider Create([CanBeNull] decimal? amount)
		{
			return new FundsManagementTabsProvider(amount, _activeTabViewModelRegistry, _depositTabViewModelFactory, _withdrawalTabViewModelFactory);
		}
	}
}
