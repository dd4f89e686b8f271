/*
 * Each private static method here answers a container lookup for one requested Type. It compares
 * serviceType.FullName against a fixed list of names. On the first match it passes four things to
 * the class's CreateRegistrations helper and returns that result unchanged: the implementation
 * type, a lifetime, an ownership value and the array of service types the registration should
 * expose. The methods keep no state and never call each other, so the order in which they are
 * invoked does not matter. Each returns either a CreateRegistrations result or the shared
 * EmptyArray, never null. Inside a method every branch is an independent string equality test, so
 * reordering the branches changes nothing unless two literals are equal.
 */
using System;

using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Each GetRegistrationsNNN method maps one requested service type to its registration by
        /// comparing Type.FullName with a literal name. A match therefore depends only on namespace
        /// and type name, never on the assembly the type came from. Checks run top to bottom and
        /// the first hit returns, so a later entry with the same name would never be reached. The
        /// literal is not derived from the typeof beside it. If an interface is renamed or moved
        /// without editing its string, the branch silently stops matching and the request falls
        /// through to EmptyArray. A null serviceType throws NullReferenceException on the FullName
        /// access. A generic type parameter has a null FullName, and it matches nothing. When
        /// nothing matches, the shared EmptyArray is returned instead of null.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations362(Type serviceType)
        {
            // In every entry of these methods, InstanceKind.Single is paired with
            // Owned.ByContainer and PerDependency with Owned.Externally. Changing the lifetime of
            // an entry without its Owned value breaks that pairing. Here the service interface
            // sits in Common.Domain while the implementation sits in Common.Domain.Symbols; only
            // the service name is matched, so the two may live in different namespaces.
            if (serviceType.FullName == "Common.Domain.ITradingSessionsService") return CreateRegistrations(typeof(global::Common.Domain.Symbols.TradingSessionsService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Domain.ITradingSessionsService) });
            // A PerDependency entry: each requester gets its own ResponsePublisher rather than
            // one instance shared app-wide.
            if (serviceType.FullName == "Common.Connection.Connection.IResponsePublisher") return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.ResponsePublisher), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Common.Connection.Connection.IResponsePublisher) });
            // Matched by the interface name and exposed only under that interface. A request for
            // the concrete LiveAccountTraderAccessRightsProvider name does not match this branch.
            // It falls through to EmptyArray unless another method lists that name.
            if (serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.ILiveAccountTraderAccessRightsProvider") return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.CreateAccount.LiveAccountTraderAccessRightsProvider), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Connection.CreateAccount.ILiveAccountTraderAccessRightsProvider) });
            // Interface and implementation share the Services.KYC namespace. A namespace move
            // therefore has to update the literal and both typeof expressions together, or the
            // branch stops matching while still compiling.
            if (serviceType.FullName == "Mobile.Infrastructure.Services.KYC.ISkipDocumentsPeriodActiveService") return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.KYC.SkipDocumentsPeriodActiveService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.Infrastructure.Services.KYC.ISkipDocumentsPeriodActiveService) });
            // Although it comes from Mobile.ViewModels, this service is Single with
            // Owned.ByContainer. One AttachmentValidationService instance is kept by the container
            // and handed to every requester, rather than each requester getting its own.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Files.AttachmentHandlers.IAttachmentValidationService") return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Files.AttachmentHandlers.AttachmentValidationService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Services.Files.AttachmentHandlers.IAttachmentValidationService) });
            // PerDependency with Owned.Externally: every request for IFollowerDetailsTabsProvider
            // yields a new FollowerDetailsTabsProvider. Within this method that makes two
            // PerDependency entries (this one and IResponsePublisher) against four Single ones.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.IFollowerDetailsTabsProvider") return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.FollowerDetailsTabsProvider), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.IFollowerDetailsTabsProvider) });
            // Six names are checked above. A request for IResponsePublisher, for example, returns
            // at the second check and never reaches this line, while any name outside the six ends
            // here.
            return EmptyArray;
        }

        /// <summary>
        /// Seven entries covering connection pipeline and CId factories alongside chart and trade
        /// view models. One branch matches a concrete class name instead of an interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations363(Type serviceType)
        {
            // A Single factory. Every request for ICIdPipelineFactory returns the same
            // CIdPipelineFactory instance, so anything it holds between calls is shared by all
            // users.
            if (serviceType.FullName == "Common.Connection.Connection.PipelineFactories.ICIdPipelineFactory") return CreateRegistrations(typeof(global::Common.Connection.Connection.PipelineFactories.CIdPipelineFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Connection.Connection.PipelineFactories.ICIdPipelineFactory) });
            // Interface and implementation both sit in the CId.Promises namespace. Moving that
            // namespace means editing the literal and both typeof expressions, or lookups for the
            // factory silently return EmptyArray.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Promises.ICIdAuthenticationPromisesFactory") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Promises.CIdAuthenticationPromisesFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Server.Connection.CId.Promises.ICIdAuthenticationPromisesFactory) });
            // Single, so one GeoIpCountryTranslator answers every request for
            // IGeoIpCountryTranslator for as long as the container lives.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Geo.IGeoIpCountryTranslator") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Geo.GeoIpCountryTranslator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Server.Connection.CId.Geo.IGeoIpCountryTranslator) });
            // This view model is PerDependency, while the factories around it are app-wide
            // Single instances.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.IPositionEntryPriceViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.PositionEntryPriceViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.IPositionEntryPriceViewModel) });
            // This factory is Single while the entry-price view model above is PerDependency.
            // Requesting IMainThreadPositionMinMaxValueSourceFactory twice gives the same object;
            // requesting IPositionEntryPriceViewModel twice gives two different ones.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IMainThreadPositionMinMaxValueSourceFactory") return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Services.MainThreadPositionMinMaxValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Chart.Services.IMainThreadPositionMinMaxValueSourceFactory) });
            // PerDependency with Owned.Externally: each requester of
            // ISymbolStatusMessageForCreateOrderViewModel gets its own
            // SymbolStatusMessageForCreateOrderViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ISymbolStatusMessageForCreateOrderViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.SymbolStatusMessageForCreateOrderViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ISymbolStatusMessageForCreateOrderViewModel) });
            // The literal is the concrete class name, not IFindAndAddSymbolTreeViewModel, yet the
            // registration answers both the interface and the class. A request made with the
            // interface name does not match this branch.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.IFindAndAddSymbolTreeViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel) });
            // A request by the name IFindAndAddSymbolTreeViewModel ends here. That interface is
            // listed among the exposed types of the FindAndAddSymbolTreeViewModel registration but
            // appears in no literal of this method.
            return EmptyArray;
        }

        /// <summary>
        /// Seven entries mixing Common and Mobile services. Only IBasePropertiesProvider and
        /// IKycProfileDocumentViewModelCollection are PerDependency; the other five are Single and
        /// container-owned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations364(Type serviceType)
        {
            // A provider registered PerDependency. Unlike the serializer and translator below, a
            // new BasePropertiesProvider is built for each requester.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Base.IBasePropertiesProvider") return CreateRegistrations(typeof(global::Common.ViewModels.SymbolInfo.Providers.Base.BasePropertiesProvider), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Common.ViewModels.SymbolInfo.Providers.Base.IBasePropertiesProvider) });
            // Single: every caller resolving IProtoMessageSerializer receives the same
            // ProtoMessageSerializer object. Any per-instance state in it is therefore shared
            // across all of them.
            if (serviceType.FullName == "Common.Connection.Serialization.IProtoMessageSerializer") return CreateRegistrations(typeof(global::Common.Connection.Serialization.ProtoMessageSerializer), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Connection.Serialization.IProtoMessageSerializer) });
            // Single, with interface and implementation both in Persistence.Translators. It is
            // matched only by the interface name.
            if (serviceType.FullName == "Common.Infrastructure.Persistence.Translators.IStorageTranslator") return CreateRegistrations(typeof(global::Common.Infrastructure.Persistence.Translators.StorageTranslator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Persistence.Translators.IStorageTranslator) });
            // Both the class name and the namespace of the implementation differ from the service.
            // Renaming the implementation only touches the typeof, not the literal.
            if (serviceType.FullName == "Common.Domain.User.ILastLoggedUserPersistenceService") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.PersistingMechanism.Users.FrontendLastLoggedUserPersistenceService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Domain.User.ILastLoggedUserPersistenceService) });
            // Single factory; one UserOffsetTimeValueSourceFactory serves every requester.
            // Whatever it produces is not registered through this entry.
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.IUserOffsetTimeValueSourceFactory") return CreateRegistrations(typeof(global::Mobile.ViewModels.ValueSources.UserOffsetTimeValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.ValueSources.IUserOffsetTimeValueSourceFactory) });
            // Single: the main page (main container) creates it; the per-scope check forbids PerLifetimeScope there.
            if (serviceType.FullName == "Mobile.ViewModels.Main.IActionBarViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.ActionBarViewModel), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Main.IActionBarViewModel) });
            // A collection view model registered PerDependency. Two requesters never share the
            // same KycProfileDocumentViewModelCollection instance.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentViewModelCollection") return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.KycProfileDocumentViewModelCollection), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentViewModelCollection) });
            // Example: a request for Mobile.ViewModels.Main.ActionBarViewModel, the class rather
            // than IActionBarViewModel, equals none of the literals above and lands here.
            return EmptyArray;
        }

        /// <summary>
        /// Six entries. Two map a Common.Domain interface onto a Mobile implementation; the other
        /// four keep interface and implementation in one namespace.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations365(Type serviceType)
        {
            // Single factory, with interface and implementation both under
            // Common.Domain.Symbols.Quotes.ValueSources.
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.ValueSources.IPriceDeviationValueSourceFactory") return CreateRegistrations(typeof(global::Common.Domain.Symbols.Quotes.ValueSources.PriceDeviationValueSourceFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Domain.Symbols.Quotes.ValueSources.IPriceDeviationValueSourceFactory) });
            // Single: one ConnectionPipelineHandlerFactory instance is returned for every request
            // of IConnectionPipelineHandlerFactory.
            if (serviceType.FullName == "Common.Connection.Handlers.IConnectionPipelineHandlerFactory") return CreateRegistrations(typeof(global::Common.Connection.Handlers.ConnectionPipelineHandlerFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Connection.Handlers.IConnectionPipelineHandlerFactory) });
            // Single, so the DefaultCultureProvider is built once per container and shared by all
            // requesters.
            if (serviceType.FullName == "Common.Infrastructure.PersistingMechanism.GUISettings.IDefaultCultureProvider") return CreateRegistrations(typeof(global::Common.Infrastructure.PersistingMechanism.GUISettings.DefaultCultureProvider), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.PersistingMechanism.GUISettings.IDefaultCultureProvider) });
            // A service declared under Common.Domain is built from a Mobile.Domain implementation,
            // with a fresh instance per dependency.
            if (serviceType.FullName == "Common.Domain.Async.ISingularAsyncOperation") return CreateRegistrations(typeof(global::Mobile.Domain.Async.SingularAsyncOperation), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Common.Domain.Async.ISingularAsyncOperation) });
            // A Common.Domain service resolved to a Mobile.Infrastructure implementation, shared
            // app-wide.
            if (serviceType.FullName == "Common.Domain.Trading.ITradeErrorProcessingService") return CreateRegistrations(typeof(global::Mobile.Infrastructure.Trading.TradeErrorProcessingService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Domain.Trading.ITradeErrorProcessingService) });
            // A test-tool tab view model, PerDependency with Owned.Externally like most view
            // models in this batch. It is matched only by its long interface name.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots.IStartupPerformanceTestToolHotspotEventsTabViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots.StartupPerformanceTestToolHotspotEventsTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots.IStartupPerformanceTestToolHotspotEventsTabViewModel) });
            // A request for Mobile.Domain.Async.ISingularAsyncOperation ends here. Only the
            // Common.Domain name is listed, even though the implementation lives in
            // Mobile.Domain.Async.
            return EmptyArray;
        }

        /// <summary>
        /// Four entries. Three main-thread or proxy services are registered Single, and one
        /// UI-thread service is registered PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations366(Type serviceType)
        {
            // A Core.Framework service registered Single, so one MainThreadDelayedCallFactory
            // serves every request.
            if (serviceType.FullName == "Core.Framework.Extension.Threading.Timers.IMainThreadDelayedCallFactory") return CreateRegistrations(typeof(global::Core.Framework.Extension.Threading.Timers.MainThreadDelayedCallFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Core.Framework.Extension.Threading.Timers.IMainThreadDelayedCallFactory) });
            // Single, with interface and implementation both under Connections.Server.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.Server.IProxyListFilterService") return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Connections.Server.ProxyListFilterService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Connection.Connections.Server.IProxyListFilterService) });
            // Interface and implementation both live in Mobile.Domain.Drawings. Being Single,
            // every requester shares one MainThreadDrawingRepository.
            if (serviceType.FullName == "Mobile.Domain.Drawings.IMainThreadDrawingRepository") return CreateRegistrations(typeof(global::Mobile.Domain.Drawings.MainThreadDrawingRepository), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.Domain.Drawings.IMainThreadDrawingRepository) });
            // The interface lives under Chart.Controllers but the implementation under
            // Chart.Services. Moving either one means editing the literal or the typeof on its
            // own.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Controllers.IKeepStartTimeUIThreadService") return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Services.KeepStartTimeUIThreadService), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Chart.Controllers.IKeepStartTimeUIThreadService) });
            // Example: the name Mobile.ViewModels.Chart.Services.IKeepStartTimeUIThreadService
            // matches nothing here, because the literal uses the Controllers namespace. Such a
            // request gets EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Holds two pairs of services that share a short name, IServerLatencyMeasureService and
        /// ITransactionViewModelFactory. Each literal must keep its full namespace for the pairs to
        /// stay distinct.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations367(Type serviceType)
        {
            // A second IServerLatencyMeasureService exists under
            // Common.Infrastructure.Connection.QualityStatistics. Full-name matching keeps the two
            // apart, and they differ in lifetime: this one is Single, the other
            // PerDependency. A lookup keyed on the short type name alone would mix them up.
            if (serviceType.FullName == "Common.Domain.Latency.IServerLatencyMeasureService") return CreateRegistrations(typeof(global::Common.Domain.Latency.ServerLatencyMeasureService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Domain.Latency.IServerLatencyMeasureService) });
            // ITransactionViewModelFactory also exists under
            // Mobile.ViewModels.Apps.TradeApp.Transactions, with its own implementation further
            // down. The namespace is what tells them apart.
            if (serviceType.FullName == "Common.ViewModels.TradeWatch.Transactions.ITransactionViewModelFactory") return CreateRegistrations(typeof(global::Common.ViewModels.TradeWatch.Transactions.TransactionViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.ViewModels.TradeWatch.Transactions.ITransactionViewModelFactory) });
            // Same short name as the Common.Domain.Latency service above, but PerDependency and
            // externally owned. The two resolve to different classes.
            if (serviceType.FullName == "Common.Infrastructure.Connection.QualityStatistics.IServerLatencyMeasureService") return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.QualityStatistics.ServerLatencyMeasureService), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Common.Infrastructure.Connection.QualityStatistics.IServerLatencyMeasureService) });
            // A state-machine context registered PerDependency. Each requester gets its own
            // ConnectionStateContext rather than one shared object.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.StateMachine.IConnectionStateContext") return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Managers.StateMachine.ConnectionStateContext), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Common.Infrastructure.Connection.Managers.StateMachine.IConnectionStateContext) });
            // Single factory from Mobile.AlgoModel.Chart, shared by every requester of
            // IMainThreadDataManagerFactory.
            if (serviceType.FullName == "Mobile.AlgoModel.Chart.IMainThreadDataManagerFactory") return CreateRegistrations(typeof(global::Mobile.AlgoModel.Chart.MainThreadDataManagerFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.AlgoModel.Chart.IMainThreadDataManagerFactory) });
            // The Mobile counterpart of the Common.ViewModels ITransactionViewModelFactory above.
            // Both are singletons, each with its own implementation.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionViewModelFactory") return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionViewModelFactory) });
            // Six names are checked above. A request whose namespace differs from every listed one
            // ends here even when its short name matches, such as an IServerLatencyMeasureService
            // declared in some third namespace.
            return EmptyArray;
        }

        /// <summary>
        /// Handles one name only, yet still ends in EmptyArray, so every GetRegistrationsNNN method
        /// keeps the same shape and never returns null.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations368(Type serviceType)
        {
            // Single factory. Only the factory itself is registered here, not what it creates.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.Caching.ILightDealCacheServiceFactory") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Deals.Caching.LightDealCacheServiceFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Server.Repositories.Deals.Caching.ILightDealCacheServiceFactory) });
            // Any name other than ILightDealCacheServiceFactory returns the shared empty result.
            return EmptyArray;
        }

        /// <summary>
        /// Seven entries spanning trading, proxy diagnostics, a tutorial state, followers filtering
        /// and chart view models.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations369(Type serviceType)
        {
            // Single: one ModifyPositionActionService instance is shared by every requester of
            // IModifyPositionActionService.
            if (serviceType.FullName == "Common.Domain.Trading.Positions.Modification.IModifyPositionActionService") return CreateRegistrations(typeof(global::Common.Domain.Trading.Positions.Modification.ModifyPositionActionService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Domain.Trading.Positions.Modification.IModifyPositionActionService) });
            // Single, with interface and implementation both in Connections.CId.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.CId.IProxyDiagnosticService") return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Connections.CId.ProxyDiagnosticService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Connection.Connections.CId.IProxyDiagnosticService) });
            // The interface is in Mobile.Domain and the implementation in Mobile.Infrastructure.
            // Tutorial states are PerDependency, not shared app-wide.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITapXToClosePositionTutorialState") return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TapXToClosePositionTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITapXToClosePositionTutorialState) });
            // Like the tutorial state above, the interface is in Mobile.Domain and the
            // implementation in Mobile.Infrastructure. This one is Single and container-owned, so
            // every requester shares one FollowersFilterStorage.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Filter.IFollowersFilterStorage") return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.Filter.FollowersFilterStorage), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.Domain.Copy.Followers.Filter.IFollowersFilterStorage) });
            // A factory registered PerDependency. Unlike the Single factories elsewhere in this
            // batch, each requester gets a new ListOptionViewModelsFactory.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ListOption.IListOptionViewModelsFactory") return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.ListOption.ListOptionViewModelsFactory), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Controls.ListOption.IListOptionViewModelsFactory) });
            // PerDependency warnings view model; each requester gets a separate
            // MainThreadChartHangingRequestsWarningsViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Warnings.IMainThreadChartHangingRequestsWarningsViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Warnings.MainThreadChartHangingRequestsWarningsViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Chart.Warnings.IMainThreadChartHangingRequestsWarningsViewModel) });
            // Registered under its concrete class only, with no interface. Callers must request
            // IndicatorCollectionViewModel itself.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IndicatorCollectionViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.IndicatorCollectionViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Chart.IndicatorList.IndicatorCollectionViewModel) });
            // PerDependency item view model for the followers filter, matched only by its
            // interface name.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems.IFollowersFilterTypeItemViewModel") return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems.FollowersFilterTypeItemViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems.IFollowersFilterTypeItemViewModel) });
            // Reached when none of the seven names match, including a request for the interface
            // name of IndicatorCollectionViewModel, if one exists.
            return EmptyArray;
        }

        /// <summary>
        /// Two entries. This method holds the only entry in the batch with a third lifetime,
        /// PerLifetimeScope.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations370(Type serviceType)
        {
            // A command registered Single, so every requester holds the same
            // TroubleshootingClickCommand instance.
            if (serviceType.FullName == "Mobile.ViewModels.Commands.ITroubleshootingClickCommand") return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.TroubleshootingClickCommand), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Commands.ITroubleshootingClickCommand) });
            // PerLifetimeScope paired with Owned.ByContainer. This is the only lifetime here that
            // is neither Single nor PerDependency, so the usual Single/ByContainer and
            // PerDependency/Externally pairing does not cover it. Changing this lifetime means
            // choosing the Owned value as well.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Autochartist.IBlotterAutochartistDetailsToolbarItemsProvider") return CreateRegistrations(typeof(global::Mobile.ViewModels.Blotter.Items.Autochartist.BlotterAutochartistDetailsToolbarItemsProvider), Core.Container.Attributes.InstanceKind.PerLifetimeScope, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Blotter.Items.Autochartist.IBlotterAutochartistDetailsToolbarItemsProvider) });
            // Reached for any name but the two above.
            return EmptyArray;
        }

        /// <summary>
        /// Three entries. The email alert translator is exposed under two service types but matched
        /// by only one name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations371(Type serviceType)
        {
            // Single translator, with interface and implementation both in Server.Translators.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IPartnerTranslator") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.PartnerTranslator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Server.Translators.IPartnerTranslator) });
            // Besides ICIdEmailAlertTranslator, the registration also answers the closed generic
            // ICIdNotificationTranslatorBase. The FullName of a closed generic type embeds
            // assembly-qualified type arguments, so it can never equal a plain literal like this
            // one. This branch is reached only through the ICIdEmailAlertTranslator name.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdEmailAlertTranslator") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.CIdEmailAlertTranslator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.ICIdEmailAlertTranslator), typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase<global::Core.Connection.Protobuf.CId.Messages.ProtoCHNotification, global::Common.Domain.CId.EmailAlerts.ICIdEmailAlert>) });
            // PerDependency observer: each requester gets its own
            // SymbolContextSizeConstraintsObserver.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.ISymbolContextSizeConstraintsObserver") return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.SymbolContextSizeConstraintsObserver), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.ViewModels.Symbols.ISymbolContextSizeConstraintsObserver) });
            // A request made with the closed generic ICIdNotificationTranslatorBase type ends
            // here, because its FullName equals none of the literals above.
            return EmptyArray;
        }

        /// <summary>
        /// Four entries, one of which exposes its implementation under two persistence interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations372(Type serviceType)
        {
            // Single, with interface and implementation both under Common.Domain.Protection.
            if (serviceType.FullName == "Common.Domain.Protection.IOrderProtectionFactory") return CreateRegistrations(typeof(global::Common.Domain.Protection.OrderProtectionFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Domain.Protection.IOrderProtectionFactory) });
            // The requested INewOrdersPersistenceService is built from
            // NewOrdersVolumePersistenceService. That registration also answers
            // INewOrdersVolumePersistenceService, but only the INewOrdersPersistenceService name
            // is matched here.
            if (serviceType.FullName == "Common.ViewModels.Orders.Create.Persistence.INewOrdersPersistenceService") return CreateRegistrations(typeof(global::Common.ViewModels.Orders.Create.Persistence.NewOrdersVolumePersistenceService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.ViewModels.Orders.Create.Persistence.INewOrdersPersistenceService), typeof(global::Common.ViewModels.Orders.Create.Persistence.INewOrdersVolumePersistenceService) });
            // A tutorial state implemented in Mobile.Infrastructure for a Mobile.Domain interface.
            // Like the other tutorial states in this batch, it is PerDependency with
            // Owned.Externally.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IYouHaveToActivateAccountTutorialState") return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.YouHaveToActivateAccountTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IYouHaveToActivateAccountTutorialState) });
            // A Single factory. IListOptionViewModelsFactory elsewhere is PerDependency, so
            // factories here do not all share one lifetime; check each entry before assuming.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemsCollectionViewModelFactory") return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthItemsCollectionViewModelFactory), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemsCollectionViewModelFactory) });
            // Example:
            // Common.ViewModels.Orders.Create.Persistence.INewOrdersVolumePersistenceService falls
            // through all four checks and gets the empty result.
            return EmptyArray;
        }

        /// <summary>
        /// Two CId authentication entries: one concrete state class and one provider interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations373(Type serviceType)
        {
            // The state class is matched and registered under its own concrete name, with no
            // interface, and is PerDependency.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CheckApplicationVersionState") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CheckApplicationVersionState), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CheckApplicationVersionState) });
            // Single provider, with interface and implementation both in AccountCreation.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.IGeoIpAccountParametersFactoryProvider") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.GeoIpAccountParametersFactoryProvider), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.IGeoIpAccountParametersFactoryProvider) });
            // Any other state or provider name ends here.
            return EmptyArray;
        }

        /// <summary>
        /// Five entries: four are Single and container-owned, and one tutorial state is
        /// PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations374(Type serviceType)
        {
            // Single loader: one SymbolByNameLoader serves every requester of ISymbolByNameLoader.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ISymbolByNameLoader") return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.SymbolByNameLoader), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Common.Infrastructure.Server.Symbol.ISymbolByNameLoader) });
            // PerDependency tutorial state implemented in Mobile.Infrastructure, following the
            // same pattern as the other tutorial states.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IBuyTradeButtonTutorialState") return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.BuyTradeButtonTutorialState), Core.Container.Attributes.InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IBuyTradeButtonTutorialState) });
            // Interface and implementation both live in Mobile.Infrastructure.Services. Being
            // Single, every requester sees the same FirstViewShownProvider instance and any state
            // it keeps.
            if (serviceType.FullName == "Mobile.Infrastructure.Services.IFirstViewShownProvider") return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.FirstViewShownProvider), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.Infrastructure.Services.IFirstViewShownProvider) });
            // A concrete validator registered under its own type as an app-wide Single
            // instance. Any state it holds is shared by every caller.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.DoubleParameterViewModelValidator") return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.DoubleParameterViewModelValidator), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Settings.DoubleParameterViewModelValidator) });
            // Single, so one CustomColorSelectionService is shared by all requesters.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom.ICustomColorSelectionService") return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom.CustomColorSelectionService), Core.Container.Attributes.InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(global::Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom.ICustomColorSelectionService) });
            // The last fallback of the batch: a name outside the five above returns EmptyArray.
            return EmptyArray;
        }
    }
}
