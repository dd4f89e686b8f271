/*
 * Maps a requested service type to the components that provide it, through thirteen static lookup
 * methods numbered 117 to 129. Each method compares serviceType.FullName with a fixed set of
 * literal type names. On the first match it returns the array built by CreateRegistrations from
 * four kinds of argument: an implementation type, an InstanceKind, an Owned value, and one or more
 * service types. A name that matches nothing in a method returns the EmptyArray member. The
 * methods read only their argument and keep no state, so callers may invoke them in any order.
 */
using Core.Container.Build;
using Core.Container.Registry;
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Checks four names in turn and returns on the first match. The names in this method are
        /// all distinct, so reordering the if blocks would not change which registration a name
        /// gets.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations117(Type serviceType)
        {
            // The string == comparison is ordinal and case sensitive, so a name that differs only
            // in letter case misses every branch. If serviceType itself is null, reading FullName
            // throws NullReferenceException before any comparison runs.
            if (serviceType.FullName == "Core.Framework.Extension.Threading.Timers.IDispatcherTimer")
            {
                // Throughout this file, PerDependency is paired only with Owned.Externally, and
                // Single and PerLifetimeScope only with Owned.ByContainer. Keep that pairing when
                // changing an instance kind. The timer is found by the IDispatcherTimer name but
                // is also exposed as IPowerConsumingMainThreadTimer. A request for that second
                // interface does not reach this branch.
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming.PowerConsumingMainThreadTimer), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Core.Framework.Extension.Threading.Timers.IDispatcherTimer), typeof(Core.Framework.Extension.Threading.Timers.PowerConsuming.IPowerConsumingMainThreadTimer));
            }
            // The only type listed here is the requested interface, implemented by the class of
            // the same name without the leading I.
            if (serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.ICreateLiveTraderAccountService")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.CreateAccount.CreateLiveTraderAccountService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.CreateAccount.ICreateLiveTraderAccountService));
            }
            // The requested name is the changer interface, but the implementation is
            // IsSymbolSubscribedService. It is also listed under IIsSymbolSubscribedProvider from
            // Common.Domain.Symbols, and a request by that provider name does not match this
            // branch.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IIsSymbolSubscribedChanger")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.IsSymbolSubscribedService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Symbols.IIsSymbolSubscribedProvider), typeof(Common.Infrastructure.Server.Symbol.IIsSymbolSubscribedChanger));
            }
            // Both the interface and the concrete MainPositionsTabViewModel are passed as service
            // types, yet only the interface name selects this branch. A request by the concrete
            // class name falls through to EmptyArray here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IMainPositionsTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.MainPositionsTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.IMainPositionsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Positions.MainPositionsTabViewModel));
            }

            // Also reached when FullName is null, as it is for a generic type parameter, because
            // null never equals a string literal.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks five names. The first four are Single and owned by the container, and the last, a
        /// tab view model, is PerDependency and owned externally.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations118(Type serviceType)
        {
            // This translator and the offset aggregator and offset calculator in
            // GetRegistrations121 and GetRegistrations128 share the Deals.Caching namespace, and
            // all three are registered as Single.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.Caching.IProtoDealToLightDealTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.Caching.ProtoDealToLightDealTranslator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.Deals.Caching.IProtoDealToLightDealTranslator));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Services.IDownloadService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.DownloadService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Services.IDownloadService));
            }
            // Keyed by the writable interface. BlotterItemRepository is also listed under
            // IBlotterItemRepository from Mobile.Domain.Blotter, whose name is not compared
            // anywhere in this method.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IWritableBlotterItemRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Items.BlotterItemRepository), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Blotter.IBlotterItemRepository), typeof(Mobile.Infrastructure.Blotter.Items.IWritableBlotterItemRepository));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineVisibleOnCurrentScreenService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Main.BalanceLine.BalanceLineVisibleOnCurrentScreenService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Main.BalanceLine.IBalanceLineVisibleOnCurrentScreenService));
            }
            // The modify-position tab view model is PerDependency with external ownership,
            // matching the other tab view models here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionMainTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionMainTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionMainTabViewModel));
            }

            // Returned as well for an IBlotterItemRepository request, since only the writable
            // interface name is compared above.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks only two names, and both are registered as Single and owned by the container.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations119(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Copy.ICopyAutoLoginService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Copy.CopyAutoLoginService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.Copy.ICopyAutoLoginService));
            }
            // The interface comes from Common.Infrastructure and the implementation from
            // Mobile.Infrastructure.Connection.BestProxy.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.IProxyListRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.BestProxy.ProxyListRepository), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.Connections.BestProxy.IProxyListRepository));
            }

            // Any name other than the two above ends here.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks four names: a notification translator, a news provider and two factories with
        /// different lifetimes.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations120(Type serviceType)
        {
            // Besides the specific translator interface, the implementation is listed under the
            // generic ICIdNotificationTranslatorBase closed over ProtoCHMarginCall and
            // CIdMarginCall. A request for that generic type has a FullName carrying bracketed,
            // assembly-qualified type arguments, so it never equals this literal and falls through
            // to EmptyArray.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdMarginCallNotificationTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.CIdMarginCallNotificationTranslator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.Translators.ICIdMarginCallNotificationTranslator), typeof(Common.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase<Core.Connection.Protobuf.CId.Messages.ProtoCHMarginCall, Common.Domain.CId.EmailAlerts.CIdMarginCall>));
            }
            // The interface sits under Mobile.Domain.EconomicCalendar, while TimeLineNewsProvider
            // sits under Mobile.Infrastructure.News.
            if (serviceType.FullName == "Mobile.Domain.EconomicCalendar.ITimeLineNewsProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.News.TimeLineNewsProvider), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.EconomicCalendar.ITimeLineNewsProvider));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Copy.States.IConnectionManagerStateTransitionFactory")
            {
                // This factory is PerDependency and externally owned, unlike the other
                // factories in this file, which are Single and owned by the container.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Copy.States.ConnectionManagerStateTransitionFactory), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.Infrastructure.Connection.Copy.States.IConnectionManagerStateTransitionFactory));
            }
            // Single and owned by the container, unlike the state-transition factory just above.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ISizeViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.SizeViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Controls.SizeControl.ISizeViewModelFactory));
            }

            // Reached for every name not listed in this method, including the generic translator
            // base interface.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks seven names, as many as GetRegistrations128 and more than any other method here.
        /// Three of them register a concrete class under its own name rather than an interface.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations121(Type serviceType)
        {
            // Only the ICurrentFrontendCredentialsProvider name selects this branch. Even so,
            // ServerConnectionManager is listed under five service types:
            // IServerConnectionManager, ICurrentCredentialsProvider, IServerCommunicator,
            // IServerConnectionStatusProvider and the requested interface. Requests by the other
            // four names fall through to EmptyArray in this method.
            if (serviceType.FullName == "Common.Domain.Application.ICurrentFrontendCredentialsProvider")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Managers.ServerConnectionManager), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.Managers.IServerConnectionManager), typeof(Common.Domain.User.ICurrentCredentialsProvider), typeof(Common.Domain.Connection.IServerCommunicator), typeof(Common.Domain.Connection.IServerConnectionStatusProvider), typeof(Common.Domain.Application.ICurrentFrontendCredentialsProvider));
            }
            if (serviceType.FullName == "Common.Domain.Repositories.ISymbolCategoryRepository")
            {
                // Single repository with the requested interface as its only service type.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.SymbolCategoryRepository), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.ISymbolCategoryRepository));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.Caching.IProtoDealOffsetAggregator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.Caching.ProtoDealOffsetAggregator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.Deals.Caching.IProtoDealOffsetAggregator));
            }
            // LoginTimeoutErrorReporter is registered under its own concrete type, so a dependent
            // must ask for the class itself.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.LoginTimeoutErrorReporter")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.LoginTimeoutErrorReporter), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.LoginTimeoutErrorReporter));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IMaintenanceNavigationAutoStartupService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.MaintenanceNavigationAutoStartupService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Navigation.IMaintenanceNavigationAutoStartupService));
            }
            // A concrete view model is requested by its own name and registered PerDependency with
            // external ownership.
            if (serviceType.FullName == "Mobile.ViewModels.Login.Live.CreateLiveAccountViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Login.Live.CreateLiveAccountViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Login.Live.CreateLiveAccountViewModel));
            }
            // The command is PerDependency and owned externally, the same pairing used for the
            // view models in this file.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.IManageSymbolInWatchlistCommand")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ManageSymbolInWatchlistCommand), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.IManageSymbolInWatchlistCommand));
            }
            // Of all the view models named in this file, this is the only one registered with
            // InstanceKind.Single rather than PerDependency. It is also registered under its
            // concrete type only.
            if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel));
            }

            // Any of the seven names above returns before this point, and every other name ends
            // here.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks four names: two Single services and two PerDependency chart and order helpers.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations122(Type serviceType)
        {
            // The interface comes from Common.Domain.Targets, while TargetTradingService comes
            // from Mobile.Domain.Targets.
            if (serviceType.FullName == "Common.Domain.Targets.ITargetTradingService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Targets.TargetTradingService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Targets.ITargetTradingService));
            }
            // The OHLC magnetic strategy is PerDependency with external ownership.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IOhlcMagneticStrategy")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.OhlcMagneticStrategy), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.IOhlcMagneticStrategy));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderTakeProfitViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.ModifyOrderTakeProfitViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderTakeProfitViewModel));
            }
            // Keyed by the concrete class name, but it also lists the
            // IVisibleLinkedAccountRepository interface. A request by the interface name alone
            // gets EmptyArray from this method.
            if (serviceType.FullName == "Common.Domain.Repositories.Account.VisibleLinkedAccountRepository")
            {
                return CreateRegistrations(typeof(Common.Domain.Repositories.Account.VisibleLinkedAccountRepository), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.Account.IVisibleLinkedAccountRepository), typeof(Common.Domain.Repositories.Account.VisibleLinkedAccountRepository));
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Checks six names: an outbound pipeline handler, a type provider, a page service, two
        /// factories and a selectable symbol view model.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations123(Type serviceType)
        {
            // Keyed by the general IOutboundHandler name, so any request under that exact name
            // resolves to SentMessageLogHandler, which is PerDependency. The handler is also
            // listed under ISentMessageLogHandler, whose name is not compared here.
            if (serviceType.FullName == "Common.Connection.Connection.Pipelines.IOutboundHandler")
            {
                return CreateRegistrations(typeof(Common.Connection.Handlers.Outbound.SentMessageLogHandler), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Common.Connection.Handlers.Outbound.ISentMessageLogHandler), typeof(Common.Connection.Connection.Pipelines.IOutboundHandler));
            }
            // MobileClrTypeProvider from Mobile.Infrastructure.AlgoModel.Clr implements the
            // interface from Mobile.CrossDomain.ClrType.
            if (serviceType.FullName == "Mobile.CrossDomain.ClrType.IClrTypeProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.AlgoModel.Clr.MobileClrTypeProvider), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.CrossDomain.ClrType.IClrTypeProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Login.Live.IOpenFeaturedBrokerLiveAccountPageService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Login.Live.OpenFeaturedBrokerLiveAccountPageService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Login.Live.IOpenFeaturedBrokerLiveAccountPageService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Commands.Async.Factories.AsyncMobileRelayCommandFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IChartPositionProtectionViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.ChartPositionProtectionViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.IChartPositionProtectionViewModelFactory));
            }
            // Each selectable symbol row is PerDependency and owned externally.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISelectableSymbolViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.SelectableSymbolViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISelectableSymbolViewModel));
            }

            // Also returned for an ISentMessageLogHandler request, because only the
            // IOutboundHandler name leads to that handler above.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks two names. The first is one of the two PerLifetimeScope registrations in this
        /// file.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations124(Type serviceType)
        {
            // The interface lives under Controllers.Account, while BigAccountController comes from
            // Controllers.cBots. It is registered PerLifetimeScope and owned by the container.
            if (serviceType.FullName == "Mobile.AlgoModel.Controllers.Account.IBigAccountController")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.Controllers.cBots.BigAccountController), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.AlgoModel.Controllers.Account.IBigAccountController));
            }
            // Keyed by the concrete class name while also listing IReferralShareLinkViewModel.
            // This is the reverse of the main positions tab registration, which is keyed by its
            // interface.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralShareLinkViewModel), typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel));
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Checks two names, and both are Single and owned by the container.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations125(Type serviceType)
        {
            // IObjectStorageFactory from Core.Mapper is supplied by ObjectStorageFactory from
            // Common.Infrastructure.Persistence.
            if (serviceType.FullName == "Core.Mapper.IObjectStorageFactory")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Persistence.ObjectStorageFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Core.Mapper.IObjectStorageFactory));
            }
            if (serviceType.FullName == "Mobile.Domain.Account.Events.IAccountCreatedEventSource")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Account.Events.AccountCreatedEventSource), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Account.Events.IAccountCreatedEventSource));
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Checks six names, and two of them are PerDependency pipeline or chart-source components.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations126(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthRefreshService")
            {
                return CreateRegistrations(typeof(Common.Domain.Symbols.MarketDepth.Cached.MarketDepthRefreshService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Symbols.MarketDepth.Cached.IMarketDepthRefreshService));
            }
            // Keyed by the specific ISafeProtoMessageToProtoHandler name, while the handler is
            // also listed under the general IInboundHandler. A request under the IInboundHandler
            // name does not match here. The outbound side in GetRegistrations123 works the other
            // way, since it is keyed by the general IOutboundHandler name.
            if (serviceType.FullName == "Common.Connection.Handlers.Inbound.ISafeProtoMessageToProtoHandler")
            {
                return CreateRegistrations(typeof(Common.Connection.Handlers.Inbound.SafeProtoMessageToProtoHandler), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Common.Connection.Handlers.Inbound.ISafeProtoMessageToProtoHandler), typeof(Common.Connection.Connection.Pipelines.IInboundHandler));
            }
            // A concrete class requested by its own name and registered PerDependency with
            // external ownership.
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.RangeBars.RangeBarsSourceOrigin")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.RangeBars.RangeBarsSourceOrigin), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Common.Infrastructure.Server.ChartSource.RangeBars.RangeBarsSourceOrigin));
            }
            // The Common.Infrastructure interface is implemented by a class from
            // Mobile.Infrastructure.Connection.CreateAccount.
            if (serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.IAutoCreateTradingAccountAvailableService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.CreateAccount.AutoCreateTradingAccountAvailableService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.CreateAccount.IAutoCreateTradingAccountAvailableService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.INavigationState")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.NavigationState), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Navigation.INavigationState));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionProfitValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.ProtectionProfitValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionProfitValueSourceFactory));
            }

            // Also returned for an IInboundHandler request, since that name is not compared above.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks four names, and every registration here is Single and owned by the container.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations127(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Connection.Reconnect.IUserRegionChangedReconnectionSupervisor")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Reconnect.UserRegionChangedReconnectionSupervisor), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.Reconnect.IUserRegionChangedReconnectionSupervisor));
            }
            // The repository interface comes from Common.Domain.Application and its implementation
            // from Common.Infrastructure.Server.Repositories.
            if (serviceType.FullName == "Common.Domain.Application.IFrontendCredentialsRepository")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.FrontendCredentialsRepository), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Application.IFrontendCredentialsRepository));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.LotsControl.ILotsViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.LotsControl.LotsViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Controls.SizeControl.LotsControl.ILotsViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IOrderIsValidValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.OrderIsValidValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.IOrderIsValidValueSourceFactory));
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Checks seven names. Only the drawing synchronization service is PerDependency and only
        /// the market depth part factory is PerLifetimeScope; the other five are Single.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations128(Type serviceType)
        {
            // The offset calculator sits beside the offset aggregator checked in
            // GetRegistrations121, and both are Single.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.Caching.IProtoDealOffsetCalculator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.Caching.ProtoDealOffsetCalculator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.Deals.Caching.IProtoDealOffsetCalculator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.IIsForexSymbolService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.IsForexSymbolService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Services.IIsForexSymbolService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.ISelectDrawingTypeDialogService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Dialogs.SelectDrawingTypeDialogService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Services.Dialogs.ISelectDrawingTypeDialogService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.IKycProfileSectionsManager")
            {
                // PerLifetimeScope appears only here and for the market depth part factory,
                // both with Owned.ByContainer.
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.KycProfileSectionsManager), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.Sections.IKycProfileSectionsManager));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IChartModeVariableValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.ChartModeVariableValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.IChartModeVariableValueSourceFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IDrawingSynchronizationService")
            {
                // This is PerDependency and externally owned, unlike the Single services around
                // it.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.DrawingSynchronizationService), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IDrawingSynchronizationService));
            }
            // This is the second PerLifetimeScope registration in this file; the other is
            // BigAccountController in GetRegistrations124. Both are owned by the container.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemPartViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthItemPartViewModelFactory), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemPartViewModelFactory));
            }

            // Any name other than the seven above ends here.
            return EmptyArray;
        }
        
        /// <summary>
        /// Checks four names from the login, protections, blotter and funds management view model
        /// namespaces.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations129(Type serviceType)
        {
            // The leverages filter is Single and owned by the container.
            if (serviceType.FullName == "Mobile.ViewModels.Login.Live.IAppropriatenessTestLeveragesFilter")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Login.Live.AppropriatenessTestLeveragesFilter), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Login.Live.IAppropriatenessTestLeveragesFilter));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionTakeProfitViewModelValidatorFactory")
            {
                // This validator factory is PerDependency and externally owned, while the
                // other factories in this method are Single and owned by the container.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Protections.ModifyPositionTakeProfitViewModelValidatorFactory), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Controls.Protections.IModifyPositionTakeProfitViewModelValidatorFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.IMutableFilterFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Filter.MutableFilterFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Blotter.Filter.IMutableFilterFactory));
            }
            // The withdrawal notification service is Single and owned by the container.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Notification.IFundsManagementWithdrawalNotificationService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Notification.FundsManagementWithdrawalNotificationService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.FundsManagementApp.Notification.IFundsManagementWithdrawalNotificationService));
            }

            // Any name other than the four above returns EmptyArray.
            return EmptyArray;
        }


    }
}
