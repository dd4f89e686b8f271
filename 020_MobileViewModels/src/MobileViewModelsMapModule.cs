/*
 * Connects the view-model layer's memento types to the map classes that handle them by registering
 * one factory per memento type on the MapModule base. All registration happens in the constructor,
 * so every pair is in place as soon as an instance of the module exists. Each factory is a lambda
 * that builds a new map, so no map object is created during registration; when and how often the
 * factories run is left to the base class. The memento types come from the chart, trading, login,
 * navigation, KYC, chat and other namespaces imported above.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Chat.Attachments;
using Mobile.ViewModels.Analytic.Monitors;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Settings;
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

namespace Mobile.ViewModels
{
    /// <summary>
    /// Holds no state of its own, and its only member is the constructor, so all behavior beyond
    /// the registration list comes from MapModule.
    /// </summary>
    public class MobileViewModelsMapModule : MapModule
	{
		public MobileViewModelsMapModule()
		{
			// Chart settings have two mementos, a per-pellaro one and a shared one, and each gets
			// its own map so that both can be handled; the frame-period mementos further down use
			// the same split.
			Register<ChartSettingsServicePerPellaroMemento>(() => new ChartSettingsServicePerPellaroMementoMap());
			Register<ChartSettingsServiceMemento>(() => new ChartSettingsServiceMementoMap());
			Register<IndicatorSettingsMemento>(() => new IndicatorSettingsMementoMap());
			Register<ParameterValuesMemento>(() => new ParameterValuesMementoMap());
            Register<LineStyleMemento>(() => new LineStyleMementoMap());
			Register<CreateLiveAccountMemento>(() => new CreateLiveAccountMementoMap());
			Register<CreateDemoAccountMemento>(() => new CreateDemoAccountMementoMap());
			Register<LastLoggedInUserInformationMemento>(() => new LastLoggedInUserInformationMementoMap());
			Register<PositionsTabViewModelMemento>(() => new PositionsTabViewModelMementoMap());
			Register<MobileChartFramePeriodMemento>(() => new MobileChartFramePeriodMementoMap());
			Register<MobileChartFramePeriodPerPellaroMemento>(() => new MobileChartFramePeriodPerPellaroMementoMap());
			Register<BalanceLineStateMemento>(() => new BalanceLineStateMementoMap());
			// Create-order market range and quick-trade market range are separate memento types
			// with separate maps, so changing one map does not affect the other.
			Register<CreateOrderMarketRangeViewModelMemento>(() => new CreateOrderMarketRangeViewModelMementoMap());
			Register<QuickTradeMarketRangeMemento>(() => new QuickTradeMarketRangeMementoMap());
			// Quick trade keeps take profit and stop loss as separate mementos, each with its own
			// map. The quick-trade service memento registered further down is separate from both.
			Register<QuickTradeTakeProfitMemento>(() => new QuickTradeTakeProfitMementoMap());
			Register<QuickTradeStopLossMemento>(() => new QuickTradeStopLossMementoMap());
			Register<StatusPanelMemento>(() => new StatusPanelMementoMap());
			Register<AssetsSettingsMemento>(() => new AssetsSettingsMementoMap());
			Register<TradingModeMemento>(() => new TradingModeMementoMap());
			Register<QuickTradeServiceMemento>(() => new QuickTradeServiceMementoMap());
			Register<NewOrdersStakePersistenceServiceMemento>(() => new NewOrdersStakePersistenceServiceMementoMap());
			Register<ElronexQuickTradeCheckToleranceSettingsServiceMemento>(() => new ElronexQuickTradeCheckToleranceSettingsServiceMementoMap());
			Register<IntroductionBrokerRequestMemento>(() => new IntroductionBrokerRequestMementoMap());
			Register<SparkChartSettingsMemento>(() => new SparkChartSettingsMementoMap());
			Register<LogLevelMemento>(() => new LogLevelMementoMap());
			Register<CIdAuthenticationViewModelMemento>(() => new CIdAuthenticationViewModelMementoMap());
			Register<LastShownAppMemento>(() => new LastShownAppMementoMap());
			Register<CreateNewPriceAlertMemento>(() => new CreateNewPriceAlertMementoMap());
			Register<StrategyProvidersViewModeMemento>(() => new StrategyProvidersViewModeMementoMap());
			Register<TargetSettingsMemento>(() => new TargetSettingsMementoMap());
			Register<AutochartistPersistenceServiceMemento>(() => new AutochartistPersistenceServiceMementoMap());
			Register<RecentlyUsedIndicatorsMemento>(() => new RecentlyUsedIndicatorsMementoMap());
			Register<RecentlyUsedIndicatorParamsMemento>(() => new RecentlyUsedIndicatorParamsMementoMap());
			// Registers the recently used indicators per pellaro, alongside the shared list and the
			// parameter memento above, so all three forms can be stored and reloaded.
			Register<RecentlyUsedIndicatorsPerPellaroMemento>(() => new RecentlyUsedIndicatorsPerPellaroMementoMap());
            // The color selection mode and the custom palette each have their own memento and map.
            // This keeps the color picker's mode apart from the colors saved in its palette.
            Register<ColorSelectionModePersistenceServiceMemento>(() => new ColorSelectionModePersistenceServiceMementoMap());
			Register<CustomColorsPaletteServiceMemento>(() => new CustomColorsPaletteServiceMementoMap());
			Register<StrategyProvidersFilterSettingsMemento>(() => new StrategyProvidersFilterSettingsMementoMap());
			Register<KycProfileDocumentCommandMemento>(() => new KycProfileDocumentCommandMementoMap());
			Register<FirebaseUTMDataAlreadySentMemento>(() => new FirebaseUTMDataAlreadySentMementoMap());
			// Every entry follows the same pattern: memento type T is paired with a lambda that
			// returns a new TMap. A memento type missing from this list gets no map from this
			// module.
			Register<ChatAttachmentsMemento>(() => new ChatAttachmentsMementoMap());
		}
	}
}
