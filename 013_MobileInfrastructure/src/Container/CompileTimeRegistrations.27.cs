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
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelPerQuoteTypeStorageFactory") return CreateRegistrations(typeof(MarketDepthModelPerQuoteTypeStorageFactory), InstanceKind.Singleton, Owned.Min, typeof(IMarketDepthModelPerQuoteTypeStorageFactory));
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceFactory") return CreateRegistrations(typeof(VwapQuoteValueSourceFactory), InstanceKind.Singleton, Owned.Min, typeof(IVwapQuoteValueSourceFactory));
            // PerBlock gives one instance per resolution block. In this file it is always paired
            // with Owned.Single, and Singleton is always paired with Owned.Min.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IDocumentsStateProvider") return CreateRegistrations(typeof(DocumentsStateProvider), InstanceKind.PerBlock, Owned.Single, typeof(IDocumentsStateProvider));
            // This is the only per-call lifetime in the file, so each resolution gets its own
            // ContextWatchersFactory. It is paired with Owned.Min, like the singletons, while
            // every PerBlock entry here comes with Owned.Single.
            if (serviceType.FullName == "Mobile.ViewModels.Base.IContextWatchersFactory") return CreateRegistrations(typeof(ContextWatchersFactory), InstanceKind.PerCall, Owned.Min, typeof(IContextWatchersFactory));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.IUISizeKindProvider") return CreateRegistrations(typeof(UISizeKindProvider), InstanceKind.Singleton, Owned.Min, typeof(IUISizeKindProvider));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.IHeaderNewsInfoViewModel") return CreateRegistrations(typeof(HeaderNewsInfoViewModel), InstanceKind.PerBlock, Owned.Single, typeof(IHeaderNewsInfoViewModel));
            // A name that matches nothing in this group gets EmptyArray rather than an exception.
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations376(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersStakePersistenceService") return CreateRegistrations(typeof(NewOrdersStakePersistenceService), InstanceKind.Singleton, Owned.Min, typeof(INewOrdersStakePersistenceService));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations377(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Repositories.Collections.Converting.IConvertedRepositoryItemsCollectionFactory") return CreateRegistrations(typeof(ConvertedRepositoryItemsCollectionFactory), InstanceKind.Singleton, Owned.Min, typeof(IConvertedRepositoryItemsCollectionFactory));
            // The key and implementation names differ, TranslateSymbolPromise for
            // ITranslateSymbolModelPromise. Unlike the singleton factories beside it, this one is
            // PerBlock.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ITranslateSymbolModelPromise") return CreateRegistrations(typeof(TranslateSymbolPromise), InstanceKind.PerBlock, Owned.Single, typeof(ITranslateSymbolModelPromise));
            if (serviceType.FullName == "Common.Infrastructure.Server.GuiSettings.IGuiSettingsValidatorFactory") return CreateRegistrations(typeof(GuiSettingsValidatorFactory), InstanceKind.Singleton, Owned.Min, typeof(IGuiSettingsValidatorFactory));
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairValueSourceFactory") return CreateRegistrations(typeof(CrosshairValueSourceFactory), InstanceKind.Singleton, Owned.Min, typeof(ICrosshairValueSourceFactory));
            // This factory is PerBlock, unlike most factories in this file, which are singletons.
            // Each resolution block gets its own instance.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.IStopLossMinDistanceValueSourceFactory") return CreateRegistrations(typeof(StopLossMinDistanceValueSourceFactory), InstanceKind.PerBlock, Owned.Single, typeof(IStopLossMinDistanceValueSourceFactory));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations378(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierViewModelsFactory") return CreateRegistrations(typeof(SymbolDynamicLeverageTierViewModelsFactory), InstanceKind.Singleton, Owned.Min, typeof(ISymbolDynamicLeverageTierViewModelsFactory));
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.Aggregation.IAggregatedNotificationStateCalculator") return CreateRegistrations(typeof(AggregatedNotificationStateCalculator), InstanceKind.Singleton, Owned.Min, typeof(IAggregatedNotificationStateCalculator));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations379(Type serviceType)
        {
            // The concrete CreateNewAlertViewModel is listed as a service type next to its
            // interface, so the registration covers both. The lookup still keys on the interface
            // name only.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel") return CreateRegistrations(typeof(CreateNewAlertViewModel), InstanceKind.PerBlock, Owned.Single, typeof(ICreateNewAlertViewModel), typeof(CreateNewAlertViewModel));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations380(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycDocumentsTranslator") return CreateRegistrations(typeof(KycDocumentsTranslator), InstanceKind.Singleton, Owned.Min, typeof(IKycDocumentsTranslator));
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.Holder.IPushTokenPersistenceService") return CreateRegistrations(typeof(PushTokenPersistenceService), InstanceKind.Singleton, Owned.Min, typeof(IPushTokenPersistenceService));
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IShapeTapCheckingService") return CreateRegistrations(typeof(ShapeTapCheckingService), InstanceKind.Singleton, Owned.Min, typeof(IShapeTapCheckingService));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolItemWithSparkChartViewModel") return CreateRegistrations(typeof(WatchlistSymbolItemWithSparkChartViewModel), InstanceKind.PerBlock, Owned.Single, typeof(IWatchlistSymbolItemWithSparkChartViewModel));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations381(Type serviceType)
        {
            // Same two-type pattern as above, with the concrete type listed before the interface.
            // The key is still the interface name.
            if (serviceType.FullName == "Common.Domain.Protection.ITakeProfitProtectionFactory") return CreateRegistrations(typeof(TakeProfitProtectionFactory), InstanceKind.Singleton, Owned.Min, typeof(TakeProfitProtectionFactory), typeof(ITakeProfitProtectionFactory));
            if (serviceType.FullName == "Common.ViewModels.Positions.ICommissionsViewModelFactory") return CreateRegistrations(typeof(CommissionsViewModelFactory), InstanceKind.Singleton, Owned.Min, typeof(ICommissionsViewModelFactory));
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IRealizeOurLossTutorialState") return CreateRegistrations(typeof(RealizeOurLossTutorialState), InstanceKind.PerBlock, Owned.Single, typeof(IRealizeOurLossTutorialState));
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Trade.ICopyConnectionTumblerSwitch") return CreateRegistrations(typeof(CopyConnectionTumblerSwitch), InstanceKind.Singleton, Owned.Min, typeof(ICopyConnectionTumblerSwitch));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations382(Type serviceType)
        {
            // Only the IProtoOrderToOrderTranslator name is tested, but the registration also
            // lists IAsyncMultiTranslator<ProtoOrder, IOrder>. The generic interface appears as a
            // second service type, not as a key. A closed generic's FullName embeds
            // assembly-qualified type arguments, so it would not match a short literal like these.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoOrderToOrderTranslator") return CreateRegistrations(typeof(ProtoOrderToOrderTranslator), InstanceKind.Singleton, Owned.Min, typeof(IProtoOrderToOrderTranslator), typeof(IAsyncMultiTranslator<ProtoOrder, IOrder>));
            if (serviceType.FullName == "Common.Domain.Partner.IPartnerDealsRepository") return CreateRegistrations(typeof(PartnerDealsRepository), InstanceKind.Singleton, Owned.Min, typeof(IPartnerDealsRepository));
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdPriceAlertTranslator") return CreateRegistrations(typeof(CIdPriceAlertTranslator), InstanceKind.Singleton, Owned.Min, typeof(ICIdPriceAlertTranslator));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations383(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolOverviewLeverageCardViewModelFactory") return CreateRegistrations(typeof(SymbolOverviewLeverageCardViewModelFactory), InstanceKind.Singleton, Owned.Min, typeof(ISymbolOverviewLeverageCardViewModelFactory));
            if (serviceType.FullName == "Common.Infrastructure.Persistence.IStorageVersionProvider") return CreateRegistrations(typeof(StorageVersionProvider), InstanceKind.Singleton, Owned.Min, typeof(IStorageVersionProvider));
            if (serviceType.FullName == "Mobile.Domain.Chart.IFavoriteChartFramePeriodPersistenceService") return CreateRegistrations(typeof(FavoriteChartFramePeriodPersistenceService), InstanceKind.Singleton, Owned.Min, typeof(IFavoriteChartFramePeriodPersistenceService));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen.IAutoCloseFollowerScreenServiceFactory") return CreateRegistrations(typeof(AutoCloseFollowerScreenServiceFactory), InstanceKind.Singleton, Owned.Min, typeof(IAutoCloseFollowerScreenServiceFactory));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations384(Type serviceType)
        {
            if (serviceType.FullName == "Common.Connection.Connection.ICommandIdGenerator") return CreateRegistrations(typeof(CommandIdGenerator), InstanceKind.Singleton, Owned.Min, typeof(ICommandIdGenerator));
            // The key is the concrete class name here, not an interface. Only a request for
            // ProtoTrendBarTranslator itself enters this branch. The registration then lists both
            // the class and IProtoTrendBarTranslator as service types.
            if (serviceType.FullName == "Common.Infrastructure.Server.Trendbars.Translators.ProtoTrendBarTranslator") return CreateRegistrations(typeof(ProtoTrendBarTranslator), InstanceKind.Singleton, Owned.Min, typeof(ProtoTrendBarTranslator), typeof(IProtoTrendBarTranslator));
            if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.ISelectTimeFrameDialogService") return CreateRegistrations(typeof(SelectTimeFrameDialogService), InstanceKind.Singleton, Owned.Min, typeof(ISelectTimeFrameDialogService));
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.IFilterGroupViewModelCollectionFactory") return CreateRegistrations(typeof(FilterGroupViewModelCollectionFactory), InstanceKind.Singleton, Owned.Min, typeof(IFilterGroupViewModelCollectionFactory));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderDefaultEntryPriceServiceFactory") return CreateRegistrations(typeof(ModifyOrderDefaultEntryPriceServiceFactory), InstanceKind.Singleton, Owned.Min, typeof(IModifyOrderDefaultEntryPriceServiceFactory));
            // The validator is PerBlock, so code sharing one block shares one validator instance.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.ISymbolStopLossViewModelValidator") return CreateRegistrations(typeof(SymbolStopLossViewModelValidator), InstanceKind.PerBlock, Owned.Single, typeof(ISymbolStopLossViewModelValidator));
            // The implementation name does not mirror the interface name. The key is
            // IMainBonusesTabViewModel, and both it and BonusesTabViewModel are listed as service
            // types.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IMainBonusesTabViewModel") return CreateRegistrations(typeof(BonusesTabViewModel), InstanceKind.PerBlock, Owned.Single, typeof(IMainBonusesTabViewModel), typeof(BonusesTabViewModel));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IFilteredStrategyProvidersTabViewModel") return CreateRegistrations(typeof(FilteredStrategyProvidersTabViewModel), InstanceKind.PerBlock, Owned.Single, typeof(IFilteredStrategyProvidersTabViewModel));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context.IFollowerContextFactory") return CreateRegistrations(typeof(FollowerContextFactory), InstanceKind.Singleton, Owned.Min, typeof(IFollowerContextFactory));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations385(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Profit.IFrontendProfitValuesFactory") return CreateRegistrations(typeof(FrontendProfitValuesFactory), InstanceKind.Singleton, Owned.Min, typeof(IFrontendProfitValuesFactory));
            if (serviceType.FullName == "Common.Domain.CId.Geo.IGeoIpCountryRepository") return CreateRegistrations(typeof(GeoIpCountryRepository), InstanceKind.Singleton, Owned.Min, typeof(IGeoIpCountryRepository));
            if (serviceType.FullName == "Mobile.ViewModels.Services.IStrategyProviderShareLinkService") return CreateRegistrations(typeof(StrategyProviderShareLinkService), InstanceKind.Singleton, Owned.Min, typeof(IStrategyProviderShareLinkService));
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IMarketSnapshotValuesFactory") return CreateRegistrations(typeof(MarketSnapshotValuesFactory), InstanceKind.Singleton, Owned.Min, typeof(IMarketSnapshotValuesFactory));
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciRetracementParametersFactory") return CreateRegistrations(typeof(FibonacciRetracementParametersFactory), InstanceKind.Singleton, Owned.Min, typeof(IFibonacciRetracementParametersFactory));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.IFollowerItemProviderFactory") return CreateRegistrations(typeof(FollowerItemProviderFactory), InstanceKind.Singleton, Owned.Min, typeof(IFollowerItemProviderFactory));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations386(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ElteFenExperienceInYearsTranslator") return CreateRegistrations(typeof(ForexExperienceInYearsTranslator), InstanceKind.Singleton, Owned.Min, typeof(ElteFenExperienceInYearsTranslator));
            if (serviceType.FullName == "Common.Domain.Repositories.Account.ILoginableLinkedAccountRepository") return CreateRegistrations(typeof(LoginableLinkedAccountRepository), InstanceKind.Singleton, Owned.Min, typeof(ILoginableLinkedAccountRepository));
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.IBigSymbolSettingsController") return CreateRegistrations(typeof(BigSymbolSettingsController), InstanceKind.PerBlock, Owned.Single, typeof(IBigSymbolSettingsController));
            if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IDataManagerAdapterDispatcher") return CreateRegistrations(typeof(DataManagerAdapterDispatcher), InstanceKind.Singleton, Owned.Min, typeof(IDataManagerAdapterDispatcher));
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IMenuViewModel") return CreateRegistrations(typeof(MenuViewModel), InstanceKind.PerBlock, Owned.Single, typeof(IMenuViewModel));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations387(Type serviceType)
        {
            // The interface name is singular and the implementation plural,
            // CIdMarginCallsRepository. The string must match the interface, not the class.
            if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.ICIdMarginCallRepository") return CreateRegistrations(typeof(CIdMarginCallsRepository), InstanceKind.Singleton, Owned.Min, typeof(ICIdMarginCallRepository));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations388(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory") return CreateRegistrations(typeof(MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory), InstanceKind.Singleton, Owned.Min, typeof(IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory));
            // The value source is PerBlock, while the factory registered just above it is a
            // singleton.
            if (serviceType.FullName == "Mobile.Domain.Copy.PlantStatuses.ISelectedAccountPlantStatusValueSource") return CreateRegistrations(typeof(SelectedAccountPlantStatusValueSource), InstanceKind.PerBlock, Owned.Single, typeof(ISelectedAccountPlantStatusValueSource));
            if (serviceType.FullName == "Mobile.ViewModels.Services.IUserTimeStringWithOffsetProvider") return CreateRegistrations(typeof(UserTimeStringWithOffsetProvider), InstanceKind.Singleton, Owned.Min, typeof(IUserTimeStringWithOffsetProvider));
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToExtendedCloseFilteredPositionsCommand") return CreateRegistrations(typeof(NavigateToExtendedCloseFilteredPositionsCommand), InstanceKind.PerBlock, Owned.Single, typeof(INavigateToExtendedCloseFilteredPositionsCommand));
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations389(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IAllWatchlistRepository") return CreateRegistrations(typeof(AllWatchlistRepository), InstanceKind.Singleton, Owned.Min, typeof(IAllWatchlistRepository));
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IBrokersRepository") return CreateRegistrations(typeof(BrokersRepository), InstanceKind.Singleton, Owned.Min, typeof(IBrokersRepository));
            // The implementation MobileBasePropertiesConfiguration lives under a different name
            // from the interface. The key is the interface's full name in
            // Common.ViewModels.SymbolInfo.Providers.Base.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Base.IBasePropertiesConfiguration") return CreateRegistrations(typeof(MobileBasePropertiesConfiguration), InstanceKind.Singleton, Owned.Min, typeof(IBasePropertiesConfiguration));
            // Another PerBlock factory. Its lifetime follows the block, not the app.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyMarketOrderMinDistanceValueSourcesFactory") return CreateRegistrations(typeof(ModifyMarketOrderMinDistanceValueSourcesFactory), InstanceKind.PerBlock, Owned.Single, typeof(IModifyMarketOrderMinDistanceValueSourcesFactory));
            return EmptyArray;
        }
    }
}
