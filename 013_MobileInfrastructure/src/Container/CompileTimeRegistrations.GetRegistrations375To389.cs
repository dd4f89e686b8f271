/*
 * Maps a requested service type to its container registration by comparing the type's full name
 * against fixed strings, in fifteen small groups numbered 375 to 389. On the first equal name a
 * group passes the implementation type, its lifetime, its ownership and every service type it
 * exposes to CreateRegistrations. When no name matches, the group returns the shared EmptyArray.
 * The methods are static, keep no state of their own and depend on nothing but those two helpers,
 * so calls are independent and their order does not matter. The typeof arguments are checked by
 * the compiler, while the string keys only have to agree with them by spelling.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Common.Connection.Connection;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.Geo;
using Common.Domain.Partner;
using Common.Domain.Protection;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections.Converting;
using Common.Domain.Trading.Orders;
using Common.Infrastructure.Connection.Connections;
using Common.Infrastructure.Persistence;
using Common.Infrastructure.Server.Connection.CId;
using Common.Infrastructure.Server.Connection.CId.Alerts;
using Common.Infrastructure.Server.Connection.CId.Geo;
using Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Common.Infrastructure.Server.GuiSettings;
using Common.Infrastructure.Server.Partners.History;
using Common.Infrastructure.Server.ProfileManagement.Translation;
using Common.Infrastructure.Server.Repositories.MarketDepth.Storage;
using Common.Infrastructure.Server.Symbol;
using Common.Infrastructure.Server.Symbol.Promises;
using Common.Infrastructure.Server.Translators;
using Common.Infrastructure.Server.Trendbars.Translators;
using Common.ViewModels.Positions;
using Common.ViewModels.Profit;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.SymbolInfo.Providers.Base;
using Core.Connection.Protobuf.Server.Common;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.SymbolsApi;
using Mobile.Domain.Chart;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Connection.Trade;
using Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Infrastructure.Copy.PlantStatuses;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Blotter.Filter;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Notifications.Aggregation;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Each GetRegistrations method looks up a service type by comparing Type.FullName against
        /// string literals. The comparison is ordinal and case-sensitive, and a literal must spell
        /// the namespace and type name exactly. Renaming or moving a type still compiles, because
        /// only the typeof arguments follow the rename. The string does not, so that lookup
        /// silently falls through to EmptyArray. serviceType must not be null, since FullName is
        /// read without a check. A type whose FullName is null, such as a generic type parameter,
        /// matches nothing and gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations375(Type serviceType)
        {
            // Checks run top to bottom and the first equal name returns. Each literal must appear
            // only once per method, or any later duplicate is never reached.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelPerQuoteTypeStorageFactory") return CreateRegistrations(typeof(MarketDepthModelPerQuoteTypeStorageFactory), InstanceKind.Single, Owned.ByContainer, typeof(IMarketDepthModelPerQuoteTypeStorageFactory));
            // Single with Owned.ByContainer, so every consumer of IVwapQuoteValueSourceFactory
            // shares one VwapQuoteValueSourceFactory instance. Anything that instance holds is
            // shared across all of them.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceFactory") return CreateRegistrations(typeof(VwapQuoteValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IVwapQuoteValueSourceFactory));
            // PerDependency gives a new instance per resolution. In this file it is always
            // paired with Owned.Externally, and Single is always paired with Owned.ByContainer.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IDocumentsStateProvider") return CreateRegistrations(typeof(DocumentsStateProvider), InstanceKind.PerDependency, Owned.Externally, typeof(IDocumentsStateProvider));
            // This is the only PerLifetimeScope entry in the file, so each lifetime scope
            // gets its own ContextWatchersFactory. It is paired with Owned.ByContainer, like
            // the Single entries, while every PerDependency entry here comes with
            // Owned.Externally.
            if (serviceType.FullName == "Mobile.ViewModels.Base.IContextWatchersFactory") return CreateRegistrations(typeof(ContextWatchersFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(IContextWatchersFactory));
            // Worked example: a request for IUISizeKindProvider is unequal to the four keys above,
            // matches here, and returns one registration for UISizeKindProvider as Single. A
            // request that also misses this key and the next one falls through to EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.IUISizeKindProvider") return CreateRegistrations(typeof(UISizeKindProvider), InstanceKind.Single, Owned.ByContainer, typeof(IUISizeKindProvider));
            // Every class in this file whose name ends in ViewModel is registered PerDependency
            // with Owned.Externally, and this entry keeps that pattern. Two consumers therefore
            // never share a HeaderNewsInfoViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.IHeaderNewsInfoViewModel") return CreateRegistrations(typeof(HeaderNewsInfoViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IHeaderNewsInfoViewModel));
            // A name that matches nothing in this group gets EmptyArray rather than an exception.
            return EmptyArray;
        }

        /// <summary>
        /// This group holds a single key, so a lookup here costs one string comparison before it
        /// either matches or returns EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations376(Type serviceType)
        {
            // Persistence services in this file are all Single, here and in groups 380 and 383.
            // One instance therefore serves every consumer of INewOrdersStakePersistenceService.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersStakePersistenceService") return CreateRegistrations(typeof(NewOrdersStakePersistenceService), InstanceKind.Single, Owned.ByContainer, typeof(INewOrdersStakePersistenceService));
            // Any name other than the one key above lands here.
            return EmptyArray;
        }

        /// <summary>
        /// The five keys in this group come from unrelated namespaces, so the grouping does not
        /// follow namespaces. A lookup may walk all five comparisons before it returns EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations377(Type serviceType)
        {
            // The implementation name mirrors the interface without its leading I, and the string
            // key spells out the whole Common.Domain namespace path.
            if (serviceType.FullName == "Common.Domain.Repositories.Collections.Converting.IConvertedRepositoryItemsCollectionFactory") return CreateRegistrations(typeof(ConvertedRepositoryItemsCollectionFactory), InstanceKind.Single, Owned.ByContainer, typeof(IConvertedRepositoryItemsCollectionFactory));
            // The key and implementation names differ, TranslateSymbolPromise for
            // ITranslateSymbolModelPromise. Unlike the Single factories beside it, this one is
            // PerDependency.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.Promises.ITranslateSymbolModelPromise") return CreateRegistrations(typeof(TranslateSymbolPromise), InstanceKind.PerDependency, Owned.Externally, typeof(ITranslateSymbolModelPromise));
            // This is reached only after the first two comparisons fail. It registers a shared
            // GuiSettingsValidatorFactory that the container owns.
            if (serviceType.FullName == "Common.Infrastructure.Server.GuiSettings.IGuiSettingsValidatorFactory") return CreateRegistrations(typeof(GuiSettingsValidatorFactory), InstanceKind.Single, Owned.ByContainer, typeof(IGuiSettingsValidatorFactory));
            // Single factory keyed by its interface. A request for the concrete
            // CrosshairValueSourceFactory does not match this string, because only the interface
            // name is listed as a key.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairValueSourceFactory") return CreateRegistrations(typeof(CrosshairValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(ICrosshairValueSourceFactory));
            // This factory is PerDependency, unlike most factories in this file, which are
            // Single. Each resolution gets its own instance.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.IStopLossMinDistanceValueSourceFactory") return CreateRegistrations(typeof(StopLossMinDistanceValueSourceFactory), InstanceKind.PerDependency, Owned.Externally, typeof(IStopLossMinDistanceValueSourceFactory));
            // A miss on all five keys above returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Both keys in this group map to Single registrations owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations378(Type serviceType)
        {
            // The factory is Single even though it produces view models. The PerDependency pattern
            // for view models applies only to the view model classes themselves, not to the
            // factories that create them.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierViewModelsFactory") return CreateRegistrations(typeof(SymbolDynamicLeverageTierViewModelsFactory), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolDynamicLeverageTierViewModelsFactory));
            // One AggregatedNotificationStateCalculator instance serves every consumer, so any
            // state it keeps is shared across all of them.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.Aggregation.IAggregatedNotificationStateCalculator") return CreateRegistrations(typeof(AggregatedNotificationStateCalculator), InstanceKind.Single, Owned.ByContainer, typeof(IAggregatedNotificationStateCalculator));
            // Any name that matches neither key above returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// This group holds one key, and that key maps to two service types.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations379(Type serviceType)
        {
            // The concrete CreateNewAlertViewModel is listed as a service type next to its
            // interface, so the registration covers both. The lookup still keys on the interface
            // name only.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel") return CreateRegistrations(typeof(CreateNewAlertViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(ICreateNewAlertViewModel), typeof(CreateNewAlertViewModel));
            // A request keyed by the concrete CreateNewAlertViewModel name does not match the
            // interface string above, so it ends here.
            return EmptyArray;
        }

        /// <summary>
        /// Three Single entries and one PerDependency entry are mixed in this group. Their order
        /// affects only how many comparisons run, never the result, since the keys are distinct.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations380(Type serviceType)
        {
            // KycDocumentsTranslator is shared as a single container-owned instance for every
            // consumer of IKycDocumentsTranslator.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycDocumentsTranslator") return CreateRegistrations(typeof(KycDocumentsTranslator), InstanceKind.Single, Owned.ByContainer, typeof(IKycDocumentsTranslator));
            // The namespace in this key belongs to Mobile.Infrastructure, while its neighbours
            // come from Common and Mobile.ViewModels. The string has to follow the interface's own
            // namespace.
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.Holder.IPushTokenPersistenceService") return CreateRegistrations(typeof(PushTokenPersistenceService), InstanceKind.Single, Owned.ByContainer, typeof(IPushTokenPersistenceService));
            // Single registration, so all consumers of IShapeTapCheckingService get the same
            // instance.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IShapeTapCheckingService") return CreateRegistrations(typeof(ShapeTapCheckingService), InstanceKind.Single, Owned.ByContainer, typeof(IShapeTapCheckingService));
            // Per the view model rule in this file, each resolution builds a fresh
            // WatchlistSymbolItemWithSparkChartViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolItemWithSparkChartViewModel") return CreateRegistrations(typeof(WatchlistSymbolItemWithSparkChartViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IWatchlistSymbolItemWithSparkChartViewModel));
            // Falls through when none of the four keys matches.
            return EmptyArray;
        }

        /// <summary>
        /// Four keys in this group, with Single and PerDependency entries alternating.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations381(Type serviceType)
        {
            // Same two-type pattern as above, with the concrete type listed before the interface.
            // The key is still the interface name.
            if (serviceType.FullName == "Common.Domain.Protection.ITakeProfitProtectionFactory") return CreateRegistrations(typeof(TakeProfitProtectionFactory), InstanceKind.PerDependency, Owned.Externally, typeof(TakeProfitProtectionFactory), typeof(ITakeProfitProtectionFactory));
            // CommissionsViewModelFactory is Single even though ITakeProfitProtectionFactory just
            // above is PerDependency. Lifetime here is set per entry, not by the Factory suffix.
            if (serviceType.FullName == "Common.ViewModels.Positions.ICommissionsViewModelFactory") return CreateRegistrations(typeof(CommissionsViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(ICommissionsViewModelFactory));
            // The tutorial state is PerDependency with Owned.Externally, so each resolution yields
            // its own RealizeOurLossTutorialState instance.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IRealizeOurLossTutorialState") return CreateRegistrations(typeof(RealizeOurLossTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(IRealizeOurLossTutorialState));
            // Single registration, so one CopyConnectionTumblerSwitch instance is shared by every
            // consumer that resolves the interface.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Trade.ICopyConnectionTumblerSwitch") return CreateRegistrations(typeof(CopyConnectionTumblerSwitch), InstanceKind.Single, Owned.ByContainer, typeof(ICopyConnectionTumblerSwitch));
            // A miss on all four keys returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// This group keys only on plain interface names. The one generic type it uses appears
        /// solely as an extra service type in a registration.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations382(Type serviceType)
        {
            // Only the IProtoOrderToOrderTranslator name is tested, but the registration also
            // lists IAsyncMultiTranslator<ProtoOrder, IOrder>. The generic interface appears as a
            // second service type, not as a key. A closed generic's FullName embeds
            // assembly-qualified type arguments, so it would not match a short literal like these.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoOrderToOrderTranslator") return CreateRegistrations(typeof(ProtoOrderToOrderTranslator), InstanceKind.Single, Owned.ByContainer, typeof(IProtoOrderToOrderTranslator), typeof(IAsyncMultiTranslator<ProtoOrder, IOrder>));
            // PartnerDealsRepository is Single, so whatever it holds is shared by every consumer
            // of IPartnerDealsRepository.
            if (serviceType.FullName == "Common.Domain.Partner.IPartnerDealsRepository") return CreateRegistrations(typeof(PartnerDealsRepository), InstanceKind.Single, Owned.ByContainer, typeof(IPartnerDealsRepository));
            // The key keeps the CId spelling exactly as in the namespace and type name. A change
            // in capitalisation would stop the match, because the comparison is case-sensitive.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdPriceAlertTranslator") return CreateRegistrations(typeof(CIdPriceAlertTranslator), InstanceKind.Single, Owned.ByContainer, typeof(ICIdPriceAlertTranslator));
            // A miss on all three keys returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// All four entries in this group are Single with Owned.ByContainer.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations383(Type serviceType)
        {
            // SymbolOverviewLeverageCardViewModelFactory sits in the same namespace as the
            // leverage tier factory in group 378, and like it is Single.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolOverviewLeverageCardViewModelFactory") return CreateRegistrations(typeof(SymbolOverviewLeverageCardViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolOverviewLeverageCardViewModelFactory));
            // StorageVersionProvider is a single shared instance, so every consumer of
            // IStorageVersionProvider reads from the same object.
            if (serviceType.FullName == "Common.Infrastructure.Persistence.IStorageVersionProvider") return CreateRegistrations(typeof(StorageVersionProvider), InstanceKind.Single, Owned.ByContainer, typeof(IStorageVersionProvider));
            // The key's namespace is Mobile.Domain.Chart even though the file imports the
            // interface through that namespace alongside Mobile.Infrastructure.Chart. Only the
            // interface's own namespace counts.
            if (serviceType.FullName == "Mobile.Domain.Chart.IFavoriteChartFramePeriodPersistenceService") return CreateRegistrations(typeof(FavoriteChartFramePeriodPersistenceService), InstanceKind.Single, Owned.ByContainer, typeof(IFavoriteChartFramePeriodPersistenceService));
            // Single factory, so one AutoCloseFollowerScreenServiceFactory is shared by all
            // consumers.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen.IAutoCloseFollowerScreenServiceFactory") return CreateRegistrations(typeof(AutoCloseFollowerScreenServiceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IAutoCloseFollowerScreenServiceFactory));
            // A miss on all four keys returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// With nine keys this is the largest group here. A name absent from it costs nine failed
        /// comparisons before EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations384(Type serviceType)
        {
            // Single with Owned.ByContainer, so one CommandIdGenerator instance serves every
            // consumer and any counter it keeps is shared among them.
            if (serviceType.FullName == "Common.Connection.Connection.ICommandIdGenerator") return CreateRegistrations(typeof(CommandIdGenerator), InstanceKind.Single, Owned.ByContainer, typeof(ICommandIdGenerator));
            // The key is the concrete class name here, not an interface. Only a request for
            // ProtoTrendBarTranslator itself enters this branch. The registration then lists both
            // the class and IProtoTrendBarTranslator as service types.
            if (serviceType.FullName == "Common.Infrastructure.Server.Trendbars.Translators.ProtoTrendBarTranslator") return CreateRegistrations(typeof(ProtoTrendBarTranslator), InstanceKind.Single, Owned.ByContainer, typeof(ProtoTrendBarTranslator), typeof(IProtoTrendBarTranslator));
            // SelectTimeFrameDialogService is Single, so all consumers get the same dialog service
            // instance.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.ISelectTimeFrameDialogService") return CreateRegistrations(typeof(SelectTimeFrameDialogService), InstanceKind.Single, Owned.ByContainer, typeof(ISelectTimeFrameDialogService));
            // A factory for filter group view model collections, registered Single rather than
            // PerDependency like the view models it may build.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.IFilterGroupViewModelCollectionFactory") return CreateRegistrations(typeof(FilterGroupViewModelCollectionFactory), InstanceKind.Single, Owned.ByContainer, typeof(IFilterGroupViewModelCollectionFactory));
            // The key must spell the full ChildViewModels namespace path, which is one of the
            // longest keys in this group.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderDefaultEntryPriceServiceFactory") return CreateRegistrations(typeof(ModifyOrderDefaultEntryPriceServiceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IModifyOrderDefaultEntryPriceServiceFactory));
            // The validator is PerDependency, so each consumer gets its own validator instance.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.ISymbolStopLossViewModelValidator") return CreateRegistrations(typeof(SymbolStopLossViewModelValidator), InstanceKind.PerDependency, Owned.Externally, typeof(ISymbolStopLossViewModelValidator));
            // The implementation name does not mirror the interface name. The key is
            // IMainBonusesTabViewModel, and both it and BonusesTabViewModel are listed as service
            // types.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IMainBonusesTabViewModel") return CreateRegistrations(typeof(BonusesTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IMainBonusesTabViewModel), typeof(BonusesTabViewModel));
            // This tab view model follows the file's rule that view models are PerDependency with
            // Owned.Externally.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IFilteredStrategyProvidersTabViewModel") return CreateRegistrations(typeof(FilteredStrategyProvidersTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IFilteredStrategyProvidersTabViewModel));
            // FollowerContextFactory is Single even though the view models nearby are
            // PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context.IFollowerContextFactory") return CreateRegistrations(typeof(FollowerContextFactory), InstanceKind.Single, Owned.ByContainer, typeof(IFollowerContextFactory));
            // Reached only when none of the nine keys above matches.
            return EmptyArray;
        }

        /// <summary>
        /// All six entries in this group are Single with Owned.ByContainer, and each registers
        /// exactly one interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations385(Type serviceType)
        {
            // FrontendProfitValuesFactory is created once and shared by every consumer of
            // IFrontendProfitValuesFactory.
            if (serviceType.FullName == "Common.ViewModels.Profit.IFrontendProfitValuesFactory") return CreateRegistrations(typeof(FrontendProfitValuesFactory), InstanceKind.Single, Owned.ByContainer, typeof(IFrontendProfitValuesFactory));
            // GeoIpCountryRepository is registered Single, so all consumers read the same
            // repository instance.
            if (serviceType.FullName == "Common.Domain.CId.Geo.IGeoIpCountryRepository") return CreateRegistrations(typeof(GeoIpCountryRepository), InstanceKind.Single, Owned.ByContainer, typeof(IGeoIpCountryRepository));
            // The key sits in Mobile.ViewModels.Services, the same namespace as two service keys
            // in group 388.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IStrategyProviderShareLinkService") return CreateRegistrations(typeof(StrategyProviderShareLinkService), InstanceKind.Single, Owned.ByContainer, typeof(IStrategyProviderShareLinkService));
            // MarketSnapshotValuesFactory is Single, and its key must spell Chart.Panels.Title
            // exactly.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IMarketSnapshotValuesFactory") return CreateRegistrations(typeof(MarketSnapshotValuesFactory), InstanceKind.Single, Owned.ByContainer, typeof(IMarketSnapshotValuesFactory));
            // The key must spell the full DrawingSettings namespace path to match.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciRetracementParametersFactory") return CreateRegistrations(typeof(FibonacciRetracementParametersFactory), InstanceKind.Single, Owned.ByContainer, typeof(IFibonacciRetracementParametersFactory));
            // A single FollowerItemProviderFactory instance is shared by every consumer that
            // resolves the interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.IFollowerItemProviderFactory") return CreateRegistrations(typeof(FollowerItemProviderFactory), InstanceKind.Single, Owned.ByContainer, typeof(IFollowerItemProviderFactory));
            // A miss on all six keys returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Two Single and two PerDependency entries alternate in this group.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations386(Type serviceType)
        {
            // Single repository, so every consumer of ILoginableLinkedAccountRepository sees the
            // same instance.
            if (serviceType.FullName == "Common.Domain.Repositories.Account.ILoginableLinkedAccountRepository") return CreateRegistrations(typeof(LoginableLinkedAccountRepository), InstanceKind.Single, Owned.ByContainer, typeof(ILoginableLinkedAccountRepository));
            // The controller is PerDependency with Owned.Externally, unlike the Single dispatcher
            // registered below it.
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.IBigSymbolSettingsController") return CreateRegistrations(typeof(BigSymbolSettingsController), InstanceKind.PerDependency, Owned.Externally, typeof(IBigSymbolSettingsController));
            // DataManagerAdapterDispatcher is Single, so all consumers share one dispatcher
            // instance.
            if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IDataManagerAdapterDispatcher") return CreateRegistrations(typeof(DataManagerAdapterDispatcher), InstanceKind.Single, Owned.ByContainer, typeof(IDataManagerAdapterDispatcher));
            // MenuViewModel follows the view model rule in this file and is built fresh for each
            // resolution.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IMenuViewModel") return CreateRegistrations(typeof(MenuViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IMenuViewModel));
            // A miss on all four keys returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// This group holds a single key whose implementation name differs from the interface name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations387(Type serviceType)
        {
            // The interface name is singular and the implementation plural,
            // CIdMarginCallsRepository. The string must match the interface, not the class.
            if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.ICIdMarginCallRepository") return CreateRegistrations(typeof(CIdMarginCallsRepository), InstanceKind.Single, Owned.ByContainer, typeof(ICIdMarginCallRepository));
            // A request for the concrete CIdMarginCallsRepository name never matches the key above
            // and returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Two Single and two PerDependency entries alternate in this group, in key order.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations388(Type serviceType)
        {
            // This is the longest key in the file, and every character of it must match the
            // interface's full name.
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory") return CreateRegistrations(typeof(MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory));
            // The value source is PerDependency, while the factory registered just above it
            // is Single.
            if (serviceType.FullName == "Mobile.Domain.Copy.PlantStatuses.ISelectedAccountPlantStatusValueSource") return CreateRegistrations(typeof(SelectedAccountPlantStatusValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(ISelectedAccountPlantStatusValueSource));
            // UserTimeStringWithOffsetProvider is Single, so one instance serves every consumer.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IUserTimeStringWithOffsetProvider") return CreateRegistrations(typeof(UserTimeStringWithOffsetProvider), InstanceKind.Single, Owned.ByContainer, typeof(IUserTimeStringWithOffsetProvider));
            // The command is PerDependency with Owned.Externally, so each resolution gets its own
            // NavigateToExtendedCloseFilteredPositionsCommand.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToExtendedCloseFilteredPositionsCommand") return CreateRegistrations(typeof(NavigateToExtendedCloseFilteredPositionsCommand), InstanceKind.PerDependency, Owned.Externally, typeof(INavigateToExtendedCloseFilteredPositionsCommand));
            // A miss on all four keys returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// This is the last group in the 375 to 389 range, with three Single entries and one
        /// PerDependency entry.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations389(Type serviceType)
        {
            // AllWatchlistRepository is Single, so all consumers of IAllWatchlistRepository share
            // one repository instance.
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IAllWatchlistRepository") return CreateRegistrations(typeof(AllWatchlistRepository), InstanceKind.Single, Owned.ByContainer, typeof(IAllWatchlistRepository));
            // The key spells the full StartCopying.AccountSelector path under Mobile.Domain, even
            // though the implementation is imported from the matching Mobile.Infrastructure
            // namespace.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IBrokersRepository") return CreateRegistrations(typeof(BrokersRepository), InstanceKind.Single, Owned.ByContainer, typeof(IBrokersRepository));
            // The implementation MobileBasePropertiesConfiguration lives under a different name
            // from the interface. The key is the interface's full name in
            // Common.ViewModels.SymbolInfo.Providers.Base.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Base.IBasePropertiesConfiguration") return CreateRegistrations(typeof(MobileBasePropertiesConfiguration), InstanceKind.Single, Owned.ByContainer, typeof(IBasePropertiesConfiguration));
            // Another PerDependency factory. Its lifetime follows its consumer, not
            // the app.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyMarketOrderMinDistanceValueSourcesFactory") return CreateRegistrations(typeof(ModifyMarketOrderMinDistanceValueSourcesFactory), InstanceKind.PerDependency, Owned.Externally, typeof(IModifyMarketOrderMinDistanceValueSourcesFactory));
            // Reached when none of the four keys above matches. This also applies to requests
            // keyed by implementation names such as MobileBasePropertiesConfiguration.
            return EmptyArray;
        }
    }
}
