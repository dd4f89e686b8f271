/*
 * Configures dependency-injection registrations for the mobile view-model layer through three
 * IAssemblyModule classes, each of which only calls registration methods on the IContainerBuilder
 * it is given and holds no state. AssemblyModule binds the default implementations, and
 * AssemblyModuleForElronex binds broker-specific implementations to many of the same interfaces.
 * AssemblyModuleForRootContainer binds a few process-wide helpers. Because the first two modules
 * map the same interfaces (menu factory, account page services, quick-trade settings, colors and
 * others) to different classes, which implementation a consumer receives depends on which modules
 * run against a builder and in what order.
 */
using Common.Domain;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Orders.Protection;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.Context;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Accounts.Selector.Elronex;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Elronex;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Colors;
using Mobile.ViewModels.Exceptions;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Demo.ELRONEX;
using Mobile.ViewModels.Login.Elronex;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Login.Live.ELRONEX;
using Mobile.ViewModels.Navigation.Factory;
using Mobile.ViewModels.Navigation.Factory.ELRONEX;
using Mobile.ViewModels.Navigation.Items.Commands.Elronex;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Services.QuickTrade.Elronex;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Mobile.ViewModels.Symbols.Vwap.ValueSources;

namespace Mobile.ViewModels;

/// <summary>
/// Default registrations. Each call pairs a concrete class with the interface consumers resolve,
/// and the method name sets the lifetime: one instance shared by the container, one instance per
/// lifetime scope, or a new instance per dependency.
/// </summary>
public class AssemblyModule : IAssemblyModule
{
	public void RegisterServices(IContainerBuilder builder)
	{
		// Context<T> holders are per lifetime scope, so view models resolved inside one scope
		// share the same current TradeSide and IOrder value while other scopes keep their own.
		builder.RegisterInstancePerLifetimeScope<Context<TradeSide>, IContext<TradeSide>>();
		builder.RegisterInstancePerLifetimeScope<Context<IOrder>, IContext<IOrder>>();
		builder.RegisterSingleInstance<OpenLiveAccountPageService, IOpenLiveAccountPageService>();
		builder.RegisterSingleInstance<OpenDemoAccountPageService, IOpenDemoAccountPageService>();
		builder.RegisterSingleInstance<QuickTradeMarketRangeSettingsService, IQuickTradeMarketRangeSettingsService>();
		builder.RegisterSingleInstance<QuickTradeCheckToleranceSettingsDummyService, IQuickTradeCheckToleranceSettingsService>();
		builder.RegisterSingleInstance<DefaultDealDetailsCommissionAndProfitLossItemsProvider, IDealDetailsCommissionAndProfitLossItemsProvider>();
		builder.RegisterSingleInstance<DefaultItemCollectionWrapperFactory, IDefaultItemCollectionWrapperFactory>();
		// Open generic registrations: any closed type such as IRepositoryContextFactory<TItem> is
		// served by the matching closed implementation, with one factory and one watcher per
		// scope.
		builder.RegisterInstancePerLifetimeScopeGeneric(typeof(RepositoryItemContextFactory<>)).As(typeof(IRepositoryContextFactory<>));
		builder.RegisterInstancePerLifetimeScopeGeneric(typeof(RepositoryContextWatcher<>)).As(typeof(IRepositoryContextWatcher<>));
		// UIThreadCollection is per dependency, so every consumer gets its own collection instance
		// rather than sharing one.
		builder.RegisterInstancePerDependencyGeneric(typeof(UIThreadCollection<>)).As(typeof(IUIThreadCollection<>));
		builder.RegisterSingleInstance<OrderCommandFactoryProtectionInPrices, Common.ViewModels.Orders.Factories.IOrderCommandFactory>();
		builder.RegisterSingleInstance<CIdTraderAccountDisplayTextProvider, ICIdTraderAccountDisplayTextProvider>();
		builder.RegisterInstancePerDependency<MenuItemsCollectionFactory, IMenuItemsCollectionFactory>();
		builder.RegisterInstancePerDependency<AssetClassForSettingsTabFilter, Mobile.ViewModels.Settings.AssetsSettings.IAssetClassForSettingsTabFilter>();
		builder.RegisterInstancePerDependency<GenericQuickTradeSettingsTabViewModel, IQuickTradeSettingsTabViewModel>();
		builder.RegisterInstancePerDependency<DummyMarketDepthSubscriptionStrategy, IMarketDepthSubscriptionStrategy>();
		builder.RegisterSingleInstance<CloseAggregatedPositionsParametersFactory, ICloseAggregatedPositionsParametersFactory>();
		builder.RegisterInstancePerDependency<SymbolTradeQuotesViewModel, ISymbolTradeQuotesViewModel>();
		builder.RegisterInstancePerDependency<Common.Domain.Symbols.Quotes.Vwap.ConvertStakesToVolumeValueSource, Common.Domain.Symbols.Quotes.Vwap.IConvertStakesToVolumeValueSource>();
		builder.RegisterSingleInstance<DefaultColorsConfiguration, IBrokerSpecificColorsConfiguration>();
		// ScopeSpotQuotesAutoSubscriber is registered under two interfaces with different
		// lifetimes. Requesting the PerLifetimeScope interface returns the instance shared in the
		// scope, while the PerDependency interface yields a fresh one each time.
		// SymbolInfoContextViewModel below uses the same pattern.
		builder.RegisterInstancePerLifetimeScope<ScopeSpotQuotesAutoSubscriber, ISpotQuotesAutoSubscriberPerLifetimeScope>();
		builder.RegisterInstancePerDependency<ScopeSpotQuotesAutoSubscriber, ISpotQuotesAutoSubscriberPerDependency>();
		builder.RegisterInstancePerLifetimeScope<SymbolInfoContextViewModel, ISymbolInfoViewModelPerLifetimeScope>();
		builder.RegisterInstancePerDependency<SymbolInfoContextViewModel, ISymbolInfoViewModelPerDependency>();
		// SymbolStatusContextValueSource follows the same split: ISymbolStatusContextValueSource
		// is shared within a scope, while ISymbolStatusValueSource, registered after
		// CreateOrderTabCollection, is per dependency.
		builder.RegisterInstancePerLifetimeScope<SymbolStatusContextValueSource, ISymbolStatusContextValueSource>();
		builder.RegisterInstancePerLifetimeScope<CreateOrderTabCollection, ICreateOrderTabCollection>();
		builder.RegisterInstancePerDependency<SymbolStatusContextValueSource, ISymbolStatusValueSource>();
		builder.RegisterSingleInstance<Mobile.ViewModels.Services.Dialogs.DialogButtonViewModelFactory, IDialogButtonViewModelFactory>();
		builder.RegisterSingleInstance<ColorPaletteProvider, IStandardColorPaletteProvider>();
	}
}

/// <summary>
/// Broker-specific registrations. Where an interface was also bound in AssemblyModule, the binding
/// that takes effect depends on the order of modules in the builder.
/// </summary>
public class AssemblyModuleForElronex : IAssemblyModule
{
	public void RegisterServices(IContainerBuilder builder)
	{
		builder.RegisterInstancePerDependency<OpenMyElronexCommand, IOpenMyElronexCommand>();
		builder.RegisterInstancePerDependency<ElronexNewDealTicketTabViewModel, IElronexNewDealTicketTabViewModel>();
		builder.RegisterInstancePerDependency<ElronexMenuItemsCollectionFactory, IMenuItemsCollectionFactory>();
		builder.RegisterSingleInstance<ElronexOpenDemoAccountPageService, IOpenDemoAccountPageService>();
		builder.RegisterSingleInstance<ElronexOpenLiveAccountPageService, IOpenLiveAccountPageService>();
		builder.RegisterSingleInstance<ElronexCIdTraderAccountDisplayTextProvider, ICIdTraderAccountDisplayTextProvider>();
		builder.RegisterSingleInstance<ElronexQuickTradeMarketRangeSettingsService, IQuickTradeMarketRangeSettingsService>();
		builder.RegisterSingleInstance<ElronexQuickTradeCheckToleranceSettingsService, IQuickTradeCheckToleranceSettingsService>();
		builder.RegisterSingleInstance<ElronexDealDetailsCommissionAndProfitLossItemsProvider, IDealDetailsCommissionAndProfitLossItemsProvider>();
		// One registration exposes the relay filter under two interfaces, the settings-tab filter
		// and the repository items filter for asset classes, with a new instance created on each
		// resolve.
		builder.RegisterInstancePerDependency<ElronexAssetClassForSettingsTabRelayFilter, Mobile.ViewModels.Settings.AssetsSettings.IAssetClassForSettingsTabFilter, IRepositoryItemsFilter<Common.Domain.Symbols.IAssetClass>>();
		// Puts the VWAP quotes view model behind the same ISymbolTradeQuotesViewModel contract
		// used by the default module.
		builder.RegisterInstancePerDependency<SymbolTradeVwapQuotesViewModel, ISymbolTradeQuotesViewModel>();
		builder.RegisterInstancePerDependency<ElronexMarketDepthSubscriptionStrategy, IMarketDepthSubscriptionStrategy>();
		builder.RegisterSingleInstance<ElronexCloseAggregatedPositionsParametersFactory, ICloseAggregatedPositionsParametersFactory>();
		builder.RegisterSingleInstance<ElronexColorsConfiguration, IBrokerSpecificColorsConfiguration>();
		builder.RegisterSingleInstance<Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Elronex.ElronexSymbolDynamicLeverageTierVolumeFormattingService, Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierVolumeFormattingService>();
		// Registers the wrapper class as the IAsyncWrapper for the new deal ticket tab view model,
		// so consumers asking for the wrapper receive a new one per dependency.
		builder.RegisterInstancePerDependency<ElronexNewDealTicketTabViewModelWrapperViewModel, IAsyncWrapper<IElronexNewDealTicketTabViewModel>>();
		// AsSelf-only registrations, like this one and the reset-password view model, can be
		// resolved only by their concrete type, not through an interface.
		builder.RegisterInstancePerDependencyAsSelf<ElronexLoginViewModel>();
		builder.RegisterInstancePerDependency<ElronexQuickTradeSettingsTabViewModel, IQuickTradeSettingsTabViewModel>();
		// Registered both under its interface and as its concrete type, so either can be
		// requested; the quick deposit view model below follows the same pattern.
		builder.RegisterInstancePerDependency<ElronexCreateAccountViewModel, IElronexCreateAccountViewModel>().AsSelf();
		builder.RegisterInstancePerDependencyAsSelf<ElronexResetPasswordViewModel>();
		builder.RegisterInstancePerLifetimeScope<ElronexCreateOrderTabCollection, ICreateOrderTabCollection>();
		builder.RegisterSingleInstance<SpreadFromVwapQuoteValueSourceFactory, ISpreadFromVwapQuoteValueSourceFactory>();
		builder.RegisterInstancePerDependency<ElronexQuickDepositViewModel, IElronexQuickDepositViewModel>().AsSelf();
	}
}

/// <summary>
/// Registrations for the root container: a view-model key generator, a stack-trace cleaner and the
/// task schedulers provider, each as one shared instance.
/// </summary>
public class AssemblyModuleForRootContainer : IAssemblyModule
{
	public void RegisterServices(IContainerBuilder builder)
	{
		builder.RegisterSingleInstance<ViewModelUniqueKeyGenerator, IViewModelUniqueKeyGenerator>();
		builder.RegisterSingleInstance<StackTraceCleaner, IStackTraceCleaner>();
		builder.RegisterSingleInstance<Core.Framework.Extension.Implementation.Tasks.TaskSchedulersProvider, Core.Framework.Extension.Tasks.ITaskSchedulersProvider>();
	}
}
