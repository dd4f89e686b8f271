/*
 * Maps a requested service Type to container registrations by an exact, case-sensitive comparison
 * of its FullName against string literals. Each GetRegistrationsNNN method checks its literals in
 * order. On the first match it returns CreateRegistrations with the implementation type, an
 * InstanceKind, an Owned value and one or more served types. A name that matches nothing returns
 * CompileTimeRegistrations.EmptyArray. Only the keyed name is compared, so a type that appears
 * only as an extra served type is not found through that branch. In every branch shown, Single and
 * PerLifetimeScope pair with Owned.ByContainer, and PerDependency pairs with Owned.Externally.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
  public partial class CompileTimeRegistrations : ICompileTimeRegistrations
  {
    /// <summary>
    /// Checks seven interface names, and each branch serves only its key interface. A null
    /// serviceType throws NullReferenceException at the first FullName read. A generic parameter or
    /// an open generic type has a null FullName, matches no literal and falls through to
    /// EmptyArray.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations166(Type serviceType)
    {
      // Matching is by name alone: any type whose FullName is exactly this string selects this
      // branch, whatever assembly it comes from. A name that differs only in letter case does not
      // match.
      if (serviceType.FullName == "Common.Domain.Connection.IReconnectionDelayProvider")
        return CreateRegistrations(typeof(Common.Domain.Connection.ReconnectionDelayProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Connection.IReconnectionDelayProvider));
      if (serviceType.FullName == "Common.ViewModels.Services.IDefaultCurrencyDetectingServiceForDemoAccount")
        return CreateRegistrations(typeof(Common.ViewModels.Services.DefaultCurrencyDetectingServiceForDemoAccount), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.Services.IDefaultCurrencyDetectingServiceForDemoAccount));
      if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTranslator")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.DepthQuoteTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTranslator));
      // The key lives under Mobile.Domain but the implementation comes from Mobile.Infrastructure.
      // It is the only PerLifetimeScope entry in this method; the rest are Single or
      // PerDependency.
      if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.ITutorialStateFactory")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStateFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.Domain.Tutorial.StateMachine.ITutorialStateFactory));
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.ActionSheet.ITargetActionSheetContentViewModelFactory")
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.ActionSheet.TargetActionSheetContentViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Targets.ActionSheet.ITargetActionSheetContentViewModelFactory));
      // This value source is PerDependency with Owned.Externally, unlike the Single
      // persistence service for the same order screen in GetRegistrations175.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUISizeKindValueSource")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.UISizeKindValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUISizeKindValueSource));
      // No two literals in this method are equal, so the order of the checks never changes which
      // branch a name selects. It only sets how many comparisons run before a match; a miss here
      // costs seven.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.ICopyAccountSelectorItemViewModelComparer")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.CopyAccountSelectorItemViewModelComparer), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.ICopyAccountSelectorItemViewModelComparer));
      // Reached only after every comparison above has failed. Each method ends with this same
      // fall-through.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks six names. Two branches register more than one served type, and one branch keys on a
    /// concrete class instead of an interface.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations167(Type serviceType)
    {
      // The key is IUpgradeToProtobufHandshakeGenerator, yet
      // ServerUpgradeToProtobufHandshakeGenerator is also served as
      // IServerUpgradeToProtobufHandshakeGenerator, listed first. A request whose FullName is
      // IServerUpgradeToProtobufHandshakeGenerator does not match this branch, because only the
      // key string is compared.
      if (serviceType.FullName == "Common.Connection.Handlers.Outbound.IUpgradeToProtobufHandshakeGenerator")
        return CreateRegistrations(typeof(Common.Connection.Handlers.Outbound.ServerUpgradeToProtobufHandshakeGenerator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Connection.Handlers.Outbound.IServerUpgradeToProtobufHandshakeGenerator), typeof(Common.Connection.Handlers.Outbound.IUpgradeToProtobufHandshakeGenerator));
      // Key and implementation share a namespace; the pair is Single and owned by the container.
      if (serviceType.FullName == "Common.Infrastructure.Server.ServerVersion.IServerVersionService")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.ServerVersion.ServerVersionService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ServerVersion.IServerVersionService));
      // The concrete class is key, implementation and only served type at once, and it is
      // PerDependency with external ownership.
      if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.CustomTimeBars.CustomTimeBarsSourceOrigin")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.CustomTimeBars.CustomTimeBarsSourceOrigin), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Infrastructure.Server.ChartSource.CustomTimeBars.CustomTimeBarsSourceOrigin));
      // This entry uses PerLifetimeScope with Owned.ByContainer, unlike the Single entries
      // around it. IContext<IPosition> is only a served type here. A request whose FullName is
      // that closed generic does not match this branch.
      if (serviceType.FullName == "Mobile.Domain.Context.IPositionContext")
        return CreateRegistrations(typeof(Mobile.Domain.Context.PositionContext), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.Domain.Context.IPositionContext), typeof(Mobile.Domain.Context.IContext<Common.Domain.Trading.Positions.IPosition>));
      // A test-tools command registered PerDependency with Owned.Externally, the pairing every
      // PerDependency branch here uses.
      if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.ICollectGarbageCommand")
        return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.CollectGarbageCommand), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.ICollectGarbageCommand));
      // The search view model follows the same PerDependency and Owned.Externally pairing as the
      // command above.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategyProvidersTabSearchViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.StrategyProvidersTabSearchViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IStrategyProvidersTabSearchViewModel));
      // A miss on all six names, including a request for the closed IContext<IPosition> type, ends
      // here.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks four names. There are two Single factories, one PerLifetimeScope factory and one
    /// PerDependency value source.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations168(Type serviceType)
    {
      // The factory is Single with container ownership and serves only its own interface.
      if (serviceType.FullName == "Common.Domain.Promises.ICancellationTokenSourceFactory")
        return CreateRegistrations(typeof(Common.Domain.Promises.CancellationTokenSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Promises.ICancellationTokenSourceFactory));
      // The key is in Mobile.ViewModels.Blotter.Items.Trade, and the implementation is in the same
      // namespace.
      if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Trade.IPositionActionViewModelFactory")
        return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Items.Trade.PositionActionViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Blotter.Items.Trade.IPositionActionViewModelFactory));
      // This factory uses PerLifetimeScope with Owned.ByContainer, the same pairing as the
      // estimated distance factory in GetRegistrations174. Keep the two in step if their
      // lifetimes are meant to match.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderStopLossViewModelFactory")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.MarketOrderStopLossViewModelFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderStopLossViewModelFactory));
      // This literal must carry the full nested namespace exactly. A single character out of step
      // with the interface's real FullName makes every request miss this branch and fall through.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ITradeSideAwareExpectedMarginDescriptionValueSource")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.TradeSideAwareExpectedMarginDescriptionValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ITradeSideAwareExpectedMarginDescriptionValueSource));
      // Reached when none of the four names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks four names, and all four branches are Single with Owned.ByContainer, each serving
    /// only its key interface.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations169(Type serviceType)
    {
      // Key and implementation sit together in Common.Domain.Exchangers.
      if (serviceType.FullName == "Common.Domain.Exchangers.IDepositDeferExchangerWrapperFactory")
        return CreateRegistrations(typeof(Common.Domain.Exchangers.DepositDeferExchangerWrapperFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Exchangers.IDepositDeferExchangerWrapperFactory));
      // The follower funds service is keyed and served by its interface only.
      if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.IFollowerFundsManagementService")
        return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.FundsManagement.FollowerFundsManagementService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Copy.Followers.FundsManagement.IFollowerFundsManagementService));
      // The key interface is under Mobile.Infrastructure rather than a domain namespace; the
      // implementation is in the same namespace.
      if (serviceType.FullName == "Mobile.Infrastructure.Connection.ValueSources.IConnectionDutyValueSource")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.ValueSources.ConnectionDutyValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.ValueSources.IConnectionDutyValueSource));
      // The factory is Single, so it follows the container-owned pairing used throughout this
      // method.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.ILevelViewModelTargetAndPivotCollectionFactory")
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.LevelViewModelTargetAndPivotCollectionFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Targets.ILevelViewModelTargetAndPivotCollectionFactory));
      // Reached when none of the four names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks five names. Two repository-style services map domain interfaces to infrastructure
    /// classes, and three view-model entries are PerDependency.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations170(Type serviceType)
    {
      // The key comes from Common.Domain, but the implementation comes from
      // Common.Infrastructure.Server.Repositories. Only the interface is served, so a request
      // whose FullName is the MarketDepthSubscriptionManager class misses this branch.
      if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.IMarketDepthSubscriptionManager")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.MarketDepth.MarketDepthSubscriptionManager), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Symbols.MarketDepth.IMarketDepthSubscriptionManager));
      // Here too a Mobile.Domain interface is backed by a class from
      // Mobile.Infrastructure.Repositories, and only the interface is served.
      if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IFilteredStrategyProviderRepository")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FilteredStrategyProviderRepository), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Copy.StrategyProviders.IFilteredStrategyProviderRepository));
      // This view model is both key and served type, with no interface. It is PerDependency with
      // Owned.Externally, the same pairing as the other view models in this file.
      if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel));
      // The validator is PerDependency with Owned.Externally, like the view models in this method.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingViewModelValidator")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingViewModelValidator), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingViewModelValidator));
      // The CurrentCIdDetailsViewModel implementation is served only through its interface key.
      if (serviceType.FullName == "Mobile.ViewModels.Accounts.Current.ICurrentCIdDetailsViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.Current.CurrentCIdDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Accounts.Current.ICurrentCIdDetailsViewModel));
      // Reached when none of the five names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks only two names, so a miss costs two string comparisons before the fall-through.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations172(Type serviceType)
    {
      // The factory key and implementation share Common.ViewModels.ValueSources.Orders.
      if (serviceType.FullName == "Common.ViewModels.ValueSources.Orders.IShiftedQuoteValueSourceFactory")
        return CreateRegistrations(typeof(Common.ViewModels.ValueSources.Orders.ShiftedQuoteValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.ValueSources.Orders.IShiftedQuoteValueSourceFactory));
      // The maintenance reconnection service is Single with container ownership.
      if (serviceType.FullName == "Mobile.Infrastructure.Maintenance.IMaintenanceReconnectionService")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Maintenance.MaintenanceReconnectionService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Maintenance.IMaintenanceReconnectionService));
      // Reached when neither name matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks seven names. It includes the only closed generic key shown here and a concrete view
    /// model served under two types.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations173(Type serviceType)
    {
      // The key and implementation both come from Core.Framework.Extension.Random.Collection.
      if (serviceType.FullName == "Core.Framework.Extension.Random.Collection.IIndexRandomizationService")
        return CreateRegistrations(typeof(Core.Framework.Extension.Random.Collection.IndexRandomizationService), InstanceKind.Single, Owned.ByContainer, typeof(Core.Framework.Extension.Random.Collection.IIndexRandomizationService));
      // The implementation class name, CTraderAssetRepository, differs from the key interface's
      // stem. Matching still rests only on the IAssetRepository FullName.
      if (serviceType.FullName == "Common.Domain.Repositories.Assets.IAssetRepository")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.CTraderAssetRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.Assets.IAssetRepository));
      // The key is the closed generic IDealByIdService<IDeal>. Its FullName embeds the
      // assembly-qualified name of IDeal: assembly name, version, culture and public key token. A
      // change to any of these changes FullName, and this branch stops matching. DealByIdService
      // is also served as IDomainEntityByIdService<IDeal>, which is not a key here.
      if (serviceType.FullName == "Common.Domain.Deals.IDealByIdService`1[[Common.Domain.Deals.IDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Deals.DealByIdService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Deals.IDealByIdService<Common.Domain.Deals.IDeal>), typeof(Common.Domain.Trade.IDomainEntityByIdService<Common.Domain.Deals.IDeal>));
      // A concrete factory class is key, implementation and sole served type, and it is registered
      // Single.
      if (serviceType.FullName == "Mobile.CrossDomain.MobileSmallDomainMessageDispatcherFactory")
        return CreateRegistrations(typeof(Mobile.CrossDomain.MobileSmallDomainMessageDispatcherFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.CrossDomain.MobileSmallDomainMessageDispatcherFactory));
      // The monitor is keyed by its interface and registered Single with container ownership.
      if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.IKycProfileSectionsMonitor")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Monitors.KycProfileSectionsMonitor), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Analytic.Monitors.IKycProfileSectionsMonitor));
      // The key is the concrete PartnerHistoryTabViewModel, while it is served both as
      // IPartnerHistoryTabViewModel and as itself. A request named by the interface does not match
      // this branch.
      if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerHistoryTabViewModel), typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel));
      // The message strategy is Single with container ownership and serves only its interface.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IFibonacciRetracementMessageStrategy")
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.FibonacciRetracementMessageStrategy), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IFibonacciRetracementMessageStrategy));
      // The calculator's key and implementation share the PriceAlerts namespace.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IConditionStringCalculator")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ConditionStringCalculator), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IConditionStringCalculator));
      // Reached when none of the seven names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks six names. They include a manager served under two interfaces from different
    /// namespaces and an implementation type written without its namespace.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations174(Type serviceType)
    {
      // CIdLoginPersistenceManager is served both as ICIdLoginPersistenceManager and as
      // ICIdLoginPersistenceService from Common.Domain.CId.Authentication. Only the manager
      // interface's name is the key.
      if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ICIdLoginPersistenceManager")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.CIdLoginPersistenceManager), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.ICIdLoginPersistenceManager), typeof(Common.Domain.CId.Authentication.ICIdLoginPersistenceService));
      // QueueUserWorkItemStrategy is written without a namespace, so it resolves through the using
      // directives or the enclosing namespaces. Another type of that name becoming visible there
      // could change which type is meant or make the reference ambiguous.
      if (serviceType.FullName == "Core.Framework.Extension.Implementation.Tasks.IQueueUserWorkItemStrategy")
        return CreateRegistrations(typeof(QueueUserWorkItemStrategy), InstanceKind.PerDependency, Owned.Externally, typeof(Core.Framework.Extension.Implementation.Tasks.IQueueUserWorkItemStrategy));
      // The concrete lazy service is both key and served type, registered Single with container
      // ownership.
      if (serviceType.FullName == "Mobile.Infrastructure.Lazy.LazyCopyAssertService")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Lazy.LazyCopyAssertService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Lazy.LazyCopyAssertService));
      // A test-tools menu item view model registered PerDependency with Owned.Externally.
      if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.IConnectionSettingsMenuItemViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.ConnectionSettingsMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.IConnectionSettingsMenuItemViewModel));
      // PerLifetimeScope with Owned.ByContainer is used here, where most factories in this file
      // are Single.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedDistanceValueSourceFactory")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Protections.EstimatedDistanceValueSourceFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedDistanceValueSourceFactory));
      // The toolbar item view model is PerDependency and serves only its interface.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems.IFollowersFilterToolbarItemViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems.FollowersFilterToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems.IFollowersFilterToolbarItemViewModel));
      // Reached when none of the six names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks seven names. Most are Single services, one tutorial state is PerDependency, and one
    /// concrete counter class is its own key.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations175(Type serviceType)
    {
      // The key is in Common.Domain while the implementation sits one level deeper, in
      // Common.Domain.Symbols.
      if (serviceType.FullName == "Common.Domain.ITradingSessionsCalculator")
        return CreateRegistrations(typeof(Common.Domain.Symbols.TradingSessionsCalculator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.ITradingSessionsCalculator));
      // A Common.Domain interface is backed by a Common.Infrastructure.Server class.
      if (serviceType.FullName == "Common.Domain.Symbols.IAssetClassRepository")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.AssetClassRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Symbols.IAssetClassRepository));
      // The tutorial state key is under Mobile.Domain, and its implementation is under
      // Mobile.Infrastructure. It is PerDependency with external ownership.
      if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILogIntoYourDemoAccountTutorialState")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.LogIntoYourDemoAccountTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILogIntoYourDemoAccountTutorialState));
      // The concrete counter class is key, implementation and served type, and it is registered
      // Single.
      if (serviceType.FullName == "Mobile.Infrastructure.Threading.Monitoring.MainThreadDispatcherEventsLogCounter")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Threading.Monitoring.MainThreadDispatcherEventsLogCounter), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Threading.Monitoring.MainThreadDispatcherEventsLogCounter));
      // The network state provider is Single and owned by the container.
      if (serviceType.FullName == "Mobile.Infrastructure.Network.INetworkStateProvider")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Network.NetworkStateProvider), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Network.INetworkStateProvider));
      // The lot persistence service serves only its interface, so a request for the concrete class
      // name misses this branch.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersLotPersistenceService")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.NewOrdersLotPersistenceService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersLotPersistenceService));
      // The repository's key and implementation both live under Followers.EmailStatements.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowingStartedFollowerRepository")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.FollowingStartedFollowerRepository), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IFollowingStartedFollowerRepository));
      // Reached when none of the seven names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks five names. One branch keys a logger on a settings interface that the logger also
    /// implements.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations176(Type serviceType)
    {
      // The key is IProtoLogBuilderSettingsService, but the implementation is ProtoObjectLogger,
      // also served as IProtoObjectLogger and listed first. A request named IProtoObjectLogger
      // does not match this branch.
      if (serviceType.FullName == "Common.Connection.Log.IProtoLogBuilderSettingsService")
        return CreateRegistrations(typeof(Common.Connection.Implementation.Log.ProtoObjectLogger), InstanceKind.Single, Owned.ByContainer, typeof(Common.Connection.Log.IProtoObjectLogger), typeof(Common.Connection.Log.IProtoLogBuilderSettingsService));
      // The pipeline factory's key and implementation share Common.Infrastructure.Server.UProxy.
      if (serviceType.FullName == "Common.Infrastructure.Server.UProxy.IUProxyHubV1PipelineFactory")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.UProxy.UProxyHubV1PipelineFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.UProxy.IUProxyHubV1PipelineFactory));
      // The countries filter is Single and serves only its interface.
      if (serviceType.FullName == "Common.Infrastructure.Repositories.Countries.IFundsManagementCountriesFilter")
        return CreateRegistrations(typeof(Common.Infrastructure.Repositories.Countries.FundsManagementCountriesFilter), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Repositories.Countries.IFundsManagementCountriesFilter));
      // A Mobile.Domain interface is backed by a Mobile.Infrastructure class.
      if (serviceType.FullName == "Mobile.Domain.Services.Email.ISendEmailService")
        return CreateRegistrations(typeof(Mobile.Infrastructure.Services.Email.SendEmailService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Services.Email.ISendEmailService));
      // A test-tools tab view model registered PerDependency with Owned.Externally.
      if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog.IStartupPerformanceTestToolFullLogTabViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog.StartupPerformanceTestToolFullLogTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog.IStartupPerformanceTestToolFullLogTabViewModel));
      // Reached when none of the five names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks four names, all Single with Owned.ByContainer.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations177(Type serviceType)
    {
      // This is the live-account counterpart of the demo-account service keyed in
      // GetRegistrations166. Both are Single with container ownership, and changing one leaves the
      // other unchanged.
      if (serviceType.FullName == "Common.ViewModels.Services.IDefaultCurrencyDetectingServiceForLiveAccount")
        return CreateRegistrations(typeof(Common.ViewModels.Services.DefaultCurrencyDetectingServiceForLiveAccount), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.Services.IDefaultCurrencyDetectingServiceForLiveAccount));
      // The request factory key and implementation share
      // Common.Connection.Connection.ServerRequests.
      if (serviceType.FullName == "Common.Connection.Connection.ServerRequests.IServerRequestFactory")
        return CreateRegistrations(typeof(Common.Connection.Connection.ServerRequests.ServerRequestFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Connection.Connection.ServerRequests.IServerRequestFactory));
      // A Common.Domain profile interface is backed by a class under
      // Common.Infrastructure.Server.Connection.CId.
      if (serviceType.FullName == "Common.Domain.CId.ProfileManagement.IKycProfileRepository")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.ProfileManagement.KycProfileRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.CId.ProfileManagement.IKycProfileRepository));
      // The margin-call persistence service is keyed by its interface in the same namespace as the
      // class.
      if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Alerts.ICIdMarginCallPersistenceService")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Alerts.CIdMarginCallPersistenceService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.Alerts.ICIdMarginCallPersistenceService));
      // Reached when none of the four names matched.
      return CompileTimeRegistrations.EmptyArray;
    }

    /// <summary>
    /// Checks three names: two Single services and one PerDependency tab view model.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations178(Type serviceType)
    {
      // A domain watchlist interface maps to an infrastructure repository class.
      if (serviceType.FullName == "Common.Domain.CId.Watchlist.IPopularMarketsPerCountryRepository")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.PopularMarketsPerCountryRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.CId.Watchlist.IPopularMarketsPerCountryRepository));
      // The key interface is under Common.ViewModels.Account, while the implementation is under
      // Common.Infrastructure.Server.Account.
      if (serviceType.FullName == "Common.ViewModels.Account.ISendEmailConfirmationRequestService")
        return CreateRegistrations(typeof(Common.Infrastructure.Server.Account.SendEmailConfirmationRequestService), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.Account.ISendEmailConfirmationRequestService));
      // The market order tab view model is PerDependency with external ownership.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModel")
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.NewMarketOrderTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModel));
      // Reached when none of the three names matched, closing the last method here.
      return CompileTimeRegistrations.EmptyArray;
    }
  }
}
