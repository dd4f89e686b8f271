/*
 * Finds the view type that navigation should show for a given view model type, using one fixed
 * table that is built when the class is first used. The table is a private static dictionary keyed
 * by view model type. The single public method reads that table and either returns the matching
 * view type or throws, so every view model that reaches this lookup needs an entry here. The
 * directives below bring in the shared view model namespaces, the Droid-specific view model
 * namespaces, and the view, dialog and test-tool namespaces. They are all needed because each
 * table entry names its types directly, and an entry for a new namespace needs its directive too.
 */
using System;
using System.Collections.Generic;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.TestInstrumentation.AllFlags;
using Mobile.Droid.miriNex.TestInstrumentation.Features;
using Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport;
using Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs;
using Mobile.Droid.miriNex.TestInstrumentation.Startup;
using Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AddFunds;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StopCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Elronex;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal;
using Mobile.Droid.miriNex.Views.Apps.TradeApp;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder.Elronex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Blotter.Filter;
using Mobile.Droid.miriNex.Views.Blotter.Filter.SymbolAliases;
using Mobile.Droid.miriNex.Views.Browser;
using Mobile.Droid.miriNex.Views.CId;
using Mobile.Droid.miriNex.Views.CId.Solsato;
using Mobile.Droid.miriNex.Views.CId.Elronex;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart;
using Mobile.Droid.miriNex.Views.Chart.Indicators;
using Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator;
using Mobile.Droid.miriNex.Views.Chart.Options;
using Mobile.Droid.miriNex.Views.Chart.Settings.Period;
using Mobile.Droid.miriNex.Views.Chart.Targets.Details;
using Mobile.Droid.miriNex.Views.Chart.Targets.Settings;
using Mobile.Droid.miriNex.Views.MaintenanceMode;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions;
using Mobile.Droid.miriNex.Views.PartnerProgram.SimpleShare;
using Mobile.Droid.miriNex.Views.PromptReview;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.Droid.miriNex.Views.ServerParameters;
using Mobile.Droid.miriNex.Views.Settings;
using Mobile.Droid.miriNex.Views.Settings.Alerts;
using Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings;
using Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Apps.Copy;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.CId;
using Mobile.Droid.ViewModels.Chart;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.Droid.ViewModels.PromptReview;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.ViewModels.TestTools;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Blotter;
using Mobile.ViewModels.Blotter.Filter;
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Blotter.Items.Autochartist;
using Mobile.ViewModels.Blotter.Items.Target;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Targets.Details;
using Mobile.ViewModels.Chart.Targets.Settings;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Login;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Elronex;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.ServerParameters;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.TestTools.Features;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;

namespace Mobile.Droid.miriNex.Navigation
{
	/// <summary>
	/// Holds no instance state: its only data is the static table, and all access goes through
	/// GetFragmentTypeForViewModel. The table maps many keys to one value in places.
	/// TargetDetailsView serves both TargetDetailsViewModel and BlotterTargetDetailsViewModel, and
	/// SymbolAliasesView serves both symbol-alias view models, so no reverse lookup from view to
	/// view model can be derived from it. Several pairs also break the naming pattern, such as
	/// PartnerCenterViewModel to TabbedShareView, EulaViewModel to EulaDialogFragment and
	/// MarketDepthPageViewModel to MarketDepthView. Dropping "Model" from a view model's name
	/// therefore does not reliably give its view type, which is why each pair is listed explicitly.
	/// </summary>
	public static class ViewModelToFragmentTypeMap
	{
		/// <summary>
		/// Returns the view type registered for exactly viewModelType. The dictionary compares keys
		/// by Type equality, so a subclass of a registered view model does not find its parent's
		/// entry, and neither does an interface that view model implements. Each concrete type
		/// passed in must be listed itself. For example, typeof(TradeAppViewModel) yields
		/// typeof(TradeAppView), and typeof(BlotterTargetDetailsViewModel) yields
		/// typeof(TargetDetailsView), the same result as typeof(TargetDetailsViewModel). The method
		/// never returns null: every value in the table is a typeof expression, and a miss leads to
		/// the throw below rather than a default.
		/// </summary>
		public static Type GetFragmentTypeForViewModel(Type viewModelType)
		{
			// TryGetValue does a single hashed lookup and avoids the KeyNotFoundException that the
			// indexer would raise on a missing key, so the miss can be reported with this class's
			// own message instead. A null viewModelType is not handled here: Dictionary rejects a
			// null key with ArgumentNullException, so this branch is never reached for null. The
			// lookup only reads the table, and nothing in this class writes to it after
			// construction. Repeated calls for the same type therefore always return the same view
			// type, whatever order or thread they come from.
			if (!_map.TryGetValue(viewModelType, out var fragmentType))
			{
				// The message includes the requested type's ToString() text and the class name
				// taken from nameof, so it points directly at where the missing pair belongs.
				// nameof is resolved at compile time and follows a rename of the class. For an
				// unregistered type such as typeof(string), the text reads "Cannot find fragment
				// type for viewModel: System.String. Register new view models in
				// ViewModelToFragmentTypeMap". Only the message is supplied, so the exception's
				// ParamName stays null. Navigation to a view model added without an entry compiles
				// normally and fails here only when it runs.
				throw new ArgumentException(
					$"Cannot find fragment type for viewModel: {viewModelType}. Register new view models in {nameof(ViewModelToFragmentTypeMap)}");
			}

			// fragmentType holds the value stored with the matching key. This line runs only when
			// TryGetValue returned true, so the value is always one of the types listed in the
			// initializer below, never the null that the out parameter receives on a miss. Callers
			// can use the returned type directly without a null check.
			return fragmentType;
		}

		/// <summary>
		/// Although declared after the method, the field is filled before any lookup, because a
		/// static field initializer runs before the field is first read. The collection initializer
		/// calls Add for each pair, and Add throws on a repeated key. Registering the same view
		/// model twice therefore makes the class fail to initialize, and every call then throws
		/// TypeInitializationException. Repeated values are allowed, as several entries show.
		/// readonly fixes only the reference: the dictionary itself stays mutable, but it is
		/// private and never changed here. To register a new view, add one pair and any using
		/// directive its types need.
		/// </summary>
		private static readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>
		{
			{ typeof(TradeAppViewModel), typeof(TradeAppView) },
			{ typeof(CIdLoginViewModel), typeof(CIdLoginView) },
			{ typeof(CIdCreateAccountViewModel), typeof(CIdCreateAccountView) },
			{ typeof(SolsatoAuthenticationViewModel), typeof(SolsatoAuthenticationView) },
			{ typeof(CreateDemoAccountViewModel), typeof(CreateDemoAccountView) },
			{ typeof(CreateLiveAccountViewModel), typeof(CreateLiveAccountView) },
			{ typeof(ManageAccountsViewModel), typeof(ManageAccountsView) },
			{ typeof(TradingAccountsViewModel), typeof(TradingAccountsView) },
			{ typeof(ElronexManageAccountsViewModel), typeof(ElronexManageAccountsView) },
			{ typeof(DroidAlertsSettingsTabViewModel), typeof(AlertsSettingsTabView) },
			{ typeof(GenericQuickTradeSettingsTabViewModel), typeof(QuickTradeSettingsView) },
			{ typeof(GeneralSettingsTabViewModel), typeof(GeneralSettingsView) },
			{ typeof(IndicatorCollectionViewModel), typeof(IndicatorCollectionView) },
			{ typeof(ChartOptionsPageViewModel), typeof(ChartOptionListView) },
			{ typeof(FullScreenChartViewModel), typeof(FullScreenChartView) },
			{ typeof(DealDetailsViewModel), typeof(DealDetailsView) },
			{ typeof(ModifyPendingOrderViewModel), typeof(ModifyPendingOrderView) },
			{ typeof(CreateNewAlertViewModel), typeof(CreateNewAlertView) },
			{ typeof(FindAndAddSymbolTreeViewModel), typeof(FindAndAddSymbolTreeView) },
			{ typeof(AddIndicatorViewModel), typeof(AddIndicatorView) },
			{ typeof(CloseFilteredPositionsViewModel), typeof(CloseFilteredPositionsView) },
			{ typeof(ExtendedCloseFilteredPositionsViewModel), typeof(ExtendedCloseFilteredPositionsView) },
			{ typeof(EditWatchlistViewModel), typeof(EditWatchlistView) },
			{ typeof(SettingsViewModel), typeof(SettingsView) },
			{ typeof(CreateOrderViewModel), typeof(CreateOrderView) },
			{ typeof(ModifyPositionTabbedViewModel), typeof(ModifyPositionTabbedView) },
			{ typeof(SymbolOverviewViewModel), typeof(SymbolOverviewView) },
			{ typeof(WatchlistTabViewModel), typeof(WatchlistTabView) },
			{ typeof(ModifyPositionProtectTabViewModel), typeof(ModifyPositionProtectTabView) },
			{ typeof(ModifyPositionMainTabViewModel), typeof(ModifyPositionMainTabView) },
			{ typeof(ModifyPositionDetailsTabViewModel), typeof(ModifyPositionDetailsTabView) },
			{ typeof(ModifyPositionChartTabViewModel), typeof(ModifyPositionChartTabView) },
			{ typeof(SymbolOverviewRegularTradeMainTabViewModel), typeof(SymbolOverviewRegularTradeMainTabView) },
			{ typeof(SymbolOverviewQuickTradeMainTabViewModel), typeof(SymbolOverviewQuickTradeMainTabView) },
			{ typeof(MainOrdersTabViewModel), typeof(MainOrdersTabView) },
			{ typeof(MainPositionsTabViewModel), typeof(MainPositionsTabView) },
			{ typeof(MainPriceAlertsTabViewModel), typeof(MainPriceAlertsTabView) },
			{ typeof(MainHistoryTabViewModel), typeof(MainHistoryTabView) },
			{ typeof(SymbolOrdersTabViewModel), typeof(SymbolOrdersTabView) },
			{ typeof(SymbolPositionsTabViewModel), typeof(SymbolPositionsTabView) },
			{ typeof(SymbolPriceAlertsTabViewModel), typeof(SymbolPriceAlertsTabView) },
			{ typeof(SymbolHistoryTabViewModel), typeof(SymbolHistoryTabView) },
			{ typeof(TransactionsTabViewModel), typeof(TransactionsTabView) },
			{ typeof(BonusesTabViewModel), typeof(BonusesTabView) },
			{ typeof(ActivateAccountViewModel), typeof(ActivateAccountView) },
			{ typeof(FilterEventsViewModel), typeof(FilterEventsView) },
			{ typeof(TradingCentralSymbolAliasesViewModel), typeof(SymbolAliasesView) },
			{ typeof(AutochartistSymbolAliasesViewModel), typeof(SymbolAliasesView) },
			{ typeof(DuplicatePopularMarketWatchlistDialogFragmentViewModel), typeof(DuplicatePopularMarketWatchlistDialogFragment) },
			{ typeof(EulaViewModel), typeof(EulaDialogFragment) },
			{ typeof(SortStrategyProvidersDialogFragmentViewModel), typeof(SortStrategyProvidersDialogFragment) },
			{ typeof(DroidChatAttachmentSourcePickerViewModel), typeof(ChatAttachmentSourcePickerView) },
			{ typeof(ModelessConfirmationDialogFragmentViewModel), typeof(ModelessConfirmationDialogFragment) },
			{ typeof(ModalConfirmationDialogFragmentViewModel), typeof(ModalConfirmationDialogFragment) },
			{ typeof(ChartTutorialConfirmationDialogFragmentViewModel), typeof(ChartTutorialConfirmationDialogFragment) },
			{ typeof(SelectLanguageDialogFragmentViewModel), typeof(SelectLanguageDialogFragment) },
			{ typeof(AllFlagsViewModel), typeof(AllFlagsView) },
			{ typeof(LoadedFeatureMonitorViewModel), typeof(LoadedFeatureMonitorView) },
			{ typeof(StartupPerformanceTestToolViewModel), typeof(StartupPerformanceTestToolView) },
			{ typeof(MemoryTrafficReportTestToolViewModel), typeof(MemoryTrafficReportTestToolView) },
			{ typeof(FundsManagementViewModel), typeof(FundsManagementAppView) },
			{ typeof(CopyAppViewModel), typeof(CopyAppView) },
			{ typeof(BlotterAppViewModel), typeof(BlotterAppView) },
			{ typeof(ChatAppViewModel), typeof(ChatAppView) },
			{ typeof(NewMarketOrderTabWrapperViewModel), typeof(NewMarketOrderTabView) },
			{ typeof(NewStopLimitPendingOrderTabWrapperViewModel), typeof(NewStopLimitPendingOrderView) },
			{ typeof(NewStopPendingOrderTabWrapperViewModel), typeof(NewStopPendingOrderView) },
			{ typeof(NewLimitPendingOrderTabWrapperViewModel), typeof(NewLimitPendingOrderView) },
			{ typeof(ElronexNewDealTicketTabViewModelWrapperViewModel), typeof(NewDealTicketTabView) },
			{ typeof(ElronexResetPasswordViewModel), typeof(ElronexResetPasswordView) },
			{ typeof(DepositTabViewModel), typeof(DepositTabView) },
			{ typeof(WithdrawalTabViewModel), typeof(WithdrawalTabView) },
			{ typeof(ElronexCreateAccountViewModel), typeof(ElronexCreateAccountView) },
			{ typeof(ElronexLoginViewModel), typeof(ElronexLoginView) },
			{ typeof(ElronexQuickDepositViewModel), typeof(ElronexQuickDepositView) },
			{ typeof(PartnerHistoryTabViewModel), typeof(PartnerHistoryTabView) },
			{ typeof(ReferTabViewModel), typeof(ReferTabView) },
			{ typeof(ReferralCollectionViewModel), typeof(ReferralCollectionTabView) },
			{ typeof(SimpleShareViewModel), typeof(SimpleShareView) },
			{ typeof(MaintenanceModeViewModel), typeof(MaintenanceModeView) },
			{ typeof(PartnerCenterViewModel), typeof(TabbedShareView) },
			{ typeof(PartnerTransactionCollectionViewModel), typeof(PartnerTransactionCollectionTabView) },
			{ typeof(ServerParametersViewModel), typeof(ServerParametersView) },
			{ typeof(ElronexQuickTradeSettingsTabViewModel), typeof(ElronexQuickTradeSettingsTabView) },
			{ typeof(AssetsSettingsTabViewModel), typeof(AssetsSettingsTabView) },
			{ typeof(AddFundsViewModel), typeof(AddFundsView) },
			{ typeof(RemoveFundsViewModel), typeof(RemoveFundsView) },
			{ typeof(StopCopyingViewModel), typeof(StopCopyingView) },
			{ typeof(DrawingCollectionViewModel), typeof(DrawingCollectionView) },
			{ typeof(BecomeStrategyProviderTabViewModel), typeof(BecomeStrategyProviderTabView) },
			{ typeof(CopyHelpViewModel), typeof(CopyHelpView) },
			{ typeof(FollowersTabViewModel), typeof(FollowersTabView) },
			{ typeof(StrategyProviderOverviewTabViewModel), typeof(StrategyProviderOverviewTabView) },
			{ typeof(StrategyProviderDescriptionTabViewModel), typeof(StrategyProviderDescriptionTabView) },
			{ typeof(StrategyProviderTradeStatisticCardViewModel), typeof(StrategyProviderTradeStatisticCardView) },
			{ typeof(StrategyProviderDetailsCardViewModel), typeof(StrategyProviderDetailsCardView) },
			{ typeof(FollowerGeneralCardViewModel), typeof(FollowerGeneralCardView) },
			{ typeof(StrategyProviderDetailsTabbedViewModel), typeof(StrategyProviderDetailsTabbedView) },
			{ typeof(FollowerPerformanceTabViewModel), typeof(FollowerPerformanceTabView) },
			{ typeof(FollowerDetailsViewModel), typeof(FollowerDetailsView) },
			{ typeof(NewsTimelineViewModel), typeof(NewsTimelineView) },
			{ typeof(SetEquityStopLossViewModel), typeof(SetEquityStopLossView) },
			{ typeof(StartCopyingViewModel), typeof(StartCopyingView) },
			{ typeof(NewsDetailsViewModel), typeof(NewsDetailsView) },
			{ typeof(FilteredStrategyProvidersTabViewModel), typeof(FilteredStrategyProvidersTabView) },
			{ typeof(FavoriteStrategyProvidersTabViewModel), typeof(FavoriteStrategyProvidersTabView) },
			{ typeof(AutochartistDetailsViewModel), typeof(AutochartistDetailsView) },
			{ typeof(StrategyProvidersFilterViewModel), typeof(StrategyProvidersFilterView) },
			{ typeof(TargetDetailsViewModel), typeof(TargetDetailsView) },
			{ typeof(TargetSettingsViewModel), typeof(TargetSettingsView) },
			{ typeof(OpenFeaturedBrokerLiveAccountViewModel), typeof(OpenFeaturedBrokerLiveAccountView) },
			{ typeof(MarketDepthPageViewModel), typeof(MarketDepthView) },
			{ typeof(AffectedSymbolListViewModel), typeof(AffectedSymbolListView) },
			{ typeof(PeriodSelectorTabbedViewModel), typeof(PeriodSelectorTabbedView) },
			{ typeof(PeriodSelectorStandardTabViewModel), typeof(PeriodSelectorStandardTabView) },
			{ typeof(PeriodSelectorTickTabViewModel), typeof(PeriodSelectorTickTabView) },
			{ typeof(PeriodSelectorRenkoTabViewModel), typeof(PeriodSelectorRenkoTabView) },
			{ typeof(PeriodSelectorRangeTabViewModel), typeof(PeriodSelectorRangeTabView) },
			{ typeof(PromptReviewViewModel), typeof(PromptReviewDialogFragment) },
			{ typeof(BrowserViewModel), typeof(BrowserView) },
			{ typeof(HtmlViewerViewModel), typeof(HtmlViewerView) },
			{ typeof(ShowFavoriteChartFramePeriodsDialogFragmentViewModel), typeof(ShowFavoriteChartFramePeriodsDialogFragment) },
			{ typeof(ForgotPasswordDialogFragmentViewModel), typeof(ForgotPasswordDialogFragment) },
			{ typeof(CreateFirstAccountInExternalBrowserDialogFragmentViewModel), typeof(CreateFirstAccountInExternalBrowserDialogFragment) },
			{ typeof(ChartTutorialDialogFragmentViewModel), typeof(ChartTutorialDialogFragment) },
			{ typeof(EmailStatementsViewModel), typeof(EmailStatementsView) },
			{ typeof(StartupPerformanceTestToolFullLogTabViewModel), typeof(StartupPerformanceTestToolFullLogTabView) },
			{ typeof(StartupPerformanceTestToolCriticalEventsTabViewModel), typeof(StartupPerformanceTestToolCriticalEventsTabView) },
			{ typeof(StartupPerformanceTestToolContainerEventsTabViewModel), typeof(StartupPerformanceTestToolContainerEventsTabView) },
			{ typeof(StartupPerformanceTestToolHotspotEventsTabViewModel), typeof(StartupPerformanceTestToolHotspotEventsTabView) },
			{ typeof(StartupPerformanceTestToolBootstrapEventsTabViewModel), typeof(StartupPerformanceTestToolBootstrapEventsTabView) },
			{ typeof(StartupPerformanceTestToolUIEventsTabViewModel), typeof(StartupPerformanceTestToolUIEventsTabView) },
			{ typeof(PerformanceMeasureDetailsViewModel), typeof(PerformanceMeasureDetailsView) },
			{ typeof(MemoryTrafficReportTestToolAllocationsTabViewModel), typeof(MemoryTrafficReportTestToolAllocationsTabView) },
			{ typeof(MemoryTrafficReportTestToolUnboundViewModelsTabViewModel), typeof(MemoryTrafficReportTestToolUnboundViewModelsTabView) },
			{ typeof(MemoryTrafficAllocationDetailsViewModel), typeof(MemoryTrafficAllocationDetailsView) },
			{ typeof(BlotterAutochartistDetailsViewModel), typeof(AutochartistDetailsView) },
			{ typeof(BlotterTargetDetailsViewModel), typeof(TargetDetailsView) },
		};
	}
}
