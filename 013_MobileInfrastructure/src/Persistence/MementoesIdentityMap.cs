/*
 * Keeps a two-way registry between root memento types and the string identities that name them.
 * The constructor registers each known memento through Add, which writes both dictionaries
 * together so the two lookup directions hold the same pairs. Callers can enumerate all
 * registrations, try either lookup without failing, or use the Get variants, which throw
 * InvalidOperationException for unregistered keys. MementoesLoadingQueue uses the enumeration and
 * both Get lookups to build and edit its loading order.
 */
using Common.Domain.Connection;
using Common.Domain.Persistence;
using Common.Infrastructure.Persistence.Mementoes;
using Common.Infrastructure.Server.CId;
using Common.Infrastructure.Server.ChartSource.Cache;
using Common.Infrastructure.Server.Connection.CId.Alerts;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Watchlist;
using Common.Infrastructure.Server.PersistingMechanism.Users;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;
using Mobile.Domain.Time;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Application.Instrumentation;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Copy.Followers.Filter;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.PromptReview;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Tutorial.Persistence;
using Mobile.ViewModels.Analytic.Events;
using Mobile.ViewModels.Analytic.Monitors;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Targets.Settings;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Palette;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Login;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Navigation.Items.LogLevels;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.Kyc.Dialogs;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.ViewModels.Orders.Create.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    public class MementoesIdentityMap : IMementoesIdentityMap
    {
        /// <summary>
        /// Maps identity to type. String keys use the default ordinal, case-sensitive comparer, so
        /// "WatchListSymbolsRootMemento" and "WatchlistSymbolsRootMemento" would be different keys.
        /// </summary>
        private readonly Dictionary<string, Type> _typesByIdDictionary = new Dictionary<string, Type>();
        /// <summary>
        /// Maps type to identity, the reverse of the dictionary above; both must always hold
        /// exactly the same pairs.
        /// </summary>
        private readonly Dictionary<Type, string> _identitiesByTypeDictionary = new Dictionary<Type, string>();

        /// <summary>
        /// Identity strings need not match type names, and lookups by identity go by these exact
        /// strings. For example, ChartSourceFileCachePathProviderMemento is registered as
        /// "CacheFileNameParametersProviderMemento" and PushTokenHolderMemento as
        /// "CloudMessagingTokenHolderMemento". Renaming a type leaves its identity intact, but
        /// changing a string here stops it from matching any identity recorded under the old
        /// string.
        /// </summary>
        public MementoesIdentityMap()
        {
            Add<VersionMemento>("Version");
            Add<HubConnectionConfigurationMemento>("HubConnectionConfigurationMemento");
            Add<CloudParametersMemento>("CloudParametersMemento");
            Add<FrontendLastLoggedUserMemento>("FrontendLastLoggedUserMemento");
            // The identity spells WatchList with a capital L while the type uses Watchlist;
            // LastSelectedWatchListMemento below has the same mismatch.
            Add<WatchlistSymbolsRootMemento>("WatchListSymbolsRootMemento");
            Add<CreateDemoAccountMemento>("CreateDemoAccountMemento");
            Add<CreateLiveAccountMemento>("CreateLiveAccountMemento");
            Add<LastLoggedInUserInformationMemento>("LastLoggedInUserInformationMemento");
            Add<ChartSourceFileCachePathProviderMemento>("CacheFileNameParametersProviderMemento");
            Add<PositionsTabViewModelMemento>("PositionsTabViewModelMemento");
            Add<SparkChartSettingsMemento>("SparkChartSettingsMemento");
            Add<UserTimeOffsetMemento>("UserTimeOffsetMemento");
            Add<BalanceLineStateMemento>("BalanceLineStateMemento");
            Add<LastSelectedWatchlistMemento>("LastSelectedWatchListMemento");
            // CreateOrderMarketRangeViewModelMemento is keyed by the shorter
            // "MarketRangeViewModelMemento", which differs from "QuickTradeMarketRangeMemento" on
            // the next line.
            Add<CreateOrderMarketRangeViewModelMemento>("MarketRangeViewModelMemento");
            Add<QuickTradeMarketRangeMemento>("QuickTradeMarketRangeMemento");
            Add<ChartSettingsServicePerPellaroMemento>("ChartSettingsServicePerPellaroMemento");
            Add<MobileChartFramePeriodPerPellaroMemento>("MobileChartFramePeriodPerPellaroMemento");
            // The quick trade take profit and stop loss mementoes keep longer view-model-style
            // identities than their type names.
            Add<QuickTradeTakeProfitMemento>("QuickTradeModeSettingsTakeProfitViewModelMemento");
            Add<QuickTradeStopLossMemento>("QuickTradeModeSettingsStopLossViewModelMemento");
            Add<StatusPanelMemento>("StatusPanelMemento");
            Add<AssetsSettingsMemento>("AssetsSettingsMemento");
            Add<NewOrdersStakePersistenceServiceMemento>("NewOrdersStakePersistenceServiceMemento");
            Add<CreateNewPriceAlertMemento>("CreateNewPriceAlertMemento");
            Add<StrategyProvidersViewModeMemento>("StrategyProvidersViewModeMemento");
            Add<NewOrdersVolumePersistenceServiceMemento>("NewOrdersVolumePersistenceServiceMemento");
            // CIdAuthenticationViewModelMemento is registered as "CIdLoginViewModelMemento", which
            // is distinct from the CIdLoginMemento type registered further down under its own
            // name.
            Add<CIdAuthenticationViewModelMemento>("CIdLoginViewModelMemento");
            Add<LastShownAppMemento>("LastShownAppMemento");
            Add<QuickTradeServiceMemento>("QuickTradeServiceMemento");
            Add<ElronexQuickTradeCheckToleranceSettingsServiceMemento>("ElronexQuickTradeCheckToleranceSettingsServiceMemento");
            Add<PushTokenHolderMemento>("CloudMessagingTokenHolderMemento");
            Add<DeviceCloudNotificationsSettingsMemento>("DeviceCloudNotificationsSettingsMemento");
            Add<ProfileStatusesMemento>("ProfileStatusesMemento");
            Add<CIdMarginCallValuesMemento>("CIdMarginCallValuesMemento");
            Add<TouchUserMachineIdProviderMemento>("TouchUserMachineIdProviderMemento");
            Add<ReferralParametersMemento>("ReferralParametersMemento");
            Add<AllDrawingsMemento>("AllDrawingsMemento");
            Add<ChartTutorialMemento>("ChartTutorialMemento");
            Add<IntroductionBrokerRequestMemento>("IntroductionBrokerRequestMemento");
            Add<FibonacciLevelCollectionMemento>("FibonacciLevelCollectionMemento");
            Add<LogLevelMemento>("LogLevelMemento");
            Add<WatchlistCollectionStateRootMemento>("WatchlistCollectionStateRootMemento");
            Add<CleanupFileCachesMemento>("CleanupFileCachesMemento");
            Add<TutorialMemento>("TutorialMemento");
            Add<AutochartistPersistenceServiceMemento>("AutochartistPersistenceServiceMemento");
            Add<RegistrationScreenOpenedEventHandlerMemento>("RegistrationScreenOpenedEventHandlerMemento");
            Add<CIdLoginMemento>("CIdLoginMemento");
            Add<TargetSettingsMemento>("TargetSettingsMemento");
            Add<RecentlyUsedIndicatorsPerPellaroMemento>("RecentlyUsedIndicatorsPerPellaroMemento");
            Add<ColorSelectionModePersistenceServiceMemento>("ColorSelectionModePersistenceServiceMemento");
            Add<CustomColorsPaletteServiceMemento>("CustomColorsPaletteServiceMemento");
            Add<StrategyProvidersFilterSettingsMemento>("StrategyProvidersFilterSettingsMemento");
            Add<PromptReviewMemento>("PromptReviewMemento");
            Add<KycProfileDocumentCommandMemento>("KycProfileDocumentCommandMemento");
            Add<FirebaseUTMDataAlreadySentMemento>("FirebaseUTMDataAlreadySentMemento");
            Add<FollowersFilterMemento>("FollowersFilterMemento");
            Add<FavoriteChartFramePeriodsPerPellaroMemento>("FavoriteChartFramePeriodsPerPellaroMemento");
            Add<ChatAttachmentsMemento>("ChatAttachmentsMemento");
        }

        /// <summary>
        /// Registers one pair in both directions. Dictionary.Add throws ArgumentException on a
        /// duplicate key, so a repeated identity or a type registered twice makes the constructor
        /// fail.
        /// </summary>
        private void Add<TMemento>(string id)
        {
            var type = typeof(TMemento);
            
            _typesByIdDictionary.Add(id, type);
            _identitiesByTypeDictionary.Add(type, id);
        }

        /// <summary>
        /// Exposes the identity-to-type dictionary itself as identity and type pairs;
        /// MementoesLoadingQueue walks it to enqueue every non-priority memento.
        /// </summary>
        public IEnumerable<KeyValuePair<string, Type>> AllRootMementoes => _typesByIdDictionary;

        /// <summary>
        /// NotNullWhen(true) tells nullable analysis that type is set whenever the method returns
        /// true; on false it holds the default value.
        /// </summary>
        public bool TryGetMementoType(string identity, [NotNullWhen(true)] out Type? type)
        {
            return _typesByIdDictionary.TryGetValue(identity, out type);
        }

        public bool TryGetMementoIdentity(Type type, [NotNullWhen(true)] out string? identity)
        {
            return _identitiesByTypeDictionary.TryGetValue(type, out identity);
        }

        /// <summary>
        /// Throwing variant for callers that require a registration, such as MementoesLoadingQueue
        /// for each priority type.
        /// </summary>
        public string GetMementoIdentity(Type type)
        {
            if (TryGetMementoIdentity(type, out string identity))
                return identity;

            throw new InvalidOperationException($"Identity for the type {type} is not registered");
        }

        /// <summary>
        /// MementoesLoadingQueue.Remove calls this, so removing an unknown identity throws here
        /// before the queue is touched.
        /// </summary>
        public Type GetMementoType(string identity)
        {
            if (TryGetMementoType(identity, out Type type))
                return type;

            throw new InvalidOperationException($"Memento for identity {identity} is not registered");
        }
    }
}
