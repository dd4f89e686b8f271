/*
 * Gives each tracked screen or dialog a fixed string name, so analytics code shares one spelling.
 * The values are plain strings that fit the string screen ids used elsewhere in this namespace,
 * such as IAnalyticIdProvider.AnalyticScreenId and IScreenAnalyticService.TrackScreen. All but two
 * values repeat their field name exactly; the two exceptions are marked where they occur.
 */
namespace Mobile.ViewModels.Analytic
{
    /// <summary>
    /// Static class of const fields: C# copies each value into the calling code at compile time, so
    /// after a value changes, every project that references it must be rebuilt, or the old string
    /// stays in use there.
    /// </summary>
    public static class AnalyticScreen
    {
        /// <summary>
        /// Symbol search and favorite chart period screens; each value equals its name, e.g.
        /// FindAndAddSymbols is "FindAndAddSymbols".
        /// </summary>
        public const string FindAndAddSymbols = "FindAndAddSymbols";
        public const string ShowFavoriteChartFramePeriodsDialog = "ShowFavoriteChartFramePeriodsDialog";
        public const string Watchlist = "Watchlist";
        public const string Menu = "Menu";
        public const string Eula = "Eula";
        public const string SymbolOverview = "SymbolOverview";
        public const string FullScreenChart = "FullScreenChart";
        public const string IndicatorList = "IndicatorList";
        /// <summary>
        /// Trading list screens; History and Transactions have separate ids, so each list is
        /// counted under its own name.
        /// </summary>
        public const string Orders = "Orders";
        public const string History = "History";
        public const string Positions = "Positions";
        public const string ClosePositions = "ClosePositions";
        public const string Transactions = "Transactions";
        public const string OpenDemoAccount = "OpenDemoAccount";
        public const string OpenFeaturedBrokerLiveAccount = "OpenFeaturedBrokerLiveAccount";
        public const string PriceAlerts = "PriceAlerts";
        public const string SetAlert = "SetAlert";
        public const string LiveChat = "LiveChat";
        /// <summary>
        /// Order entry and editing get one id per order kind, so market, stop and limit orders, and
        /// each modify-position view, are tracked separately.
        /// </summary>
        public const string NewMarketOrder = "NewMarketOrder";
        public const string NewPendingStopOrder = "NewPendingStopOrder";
        public const string NewPendingLimitOrder = "NewPendingLimitOrder";
        public const string ModifyPosition = "ModifyPosition";
        public const string ModifyPositionProtect = "ModifyPositionProtect";
        public const string ModifyPositionDetails = "ModifyPositionDetails";
        public const string MaintenanceMode = "MaintenanceMode";
        /// <summary>
        /// First exception: the field is MarketDepth but the value is "StandardMarketDepth", so a
        /// search of tracked names for "MarketDepth" finds it only as a substring.
        /// </summary>
        public const string MarketDepth = "StandardMarketDepth";
        public const string GeneralSettings = "GeneralSettings";
        public const string AlertsSettings = "AlertsSettings";
        public const string AssetsSettings = "AssetsSettings";
        /// <summary>
        /// One id per period selector variant: range, Renko, tick and standard.
        /// </summary>
        public const string PeriodSelectorRange = "PeriodSelectorRange";
        public const string PeriodSelectorRenko = "PeriodSelectorRenko";
        public const string PeriodSelectorTick = "PeriodSelectorTick";
        public const string PeriodSelectorStandard = "PeriodSelectorStandard";
        public const string ManageAccounts = "ManageAccounts";
        public const string DealDetails = "DealDetails";
        public const string ChartOptionList = "ChartOptionList";
        public const string EditWatchList = "EditWatchList";
        public const string EmailStatements = "EmailStatements";
        public const string ModifyPendingOrder = "ModifyPendingOrder";
        /// <summary>
        /// Sign-in, password reset and sign-up screens, with a separate id for each named variant.
        /// </summary>
        public const string Login = "Login";
        public const string ElronexLogin = "ElronexLogin";
        public const string ElronexResetPassword = "ElronexResetPassword";
        public const string SignUp = "SignUp";
        public const string EditIndicator = "EditIndicator";
        public const string ElronexCreateAccount = "ElronexCreateAccount";
        public const string QuickTradeSettings = "QuickTradeSettings";
        public const string BankRequisite = "BankRequisite";
        public const string QuickDeposit = "QuickDeposit";
        public const string FindAndAddIndicator = "FindAndAddIndicator";
        public const string EmbeddedDeposit = "EmbeddedDeposit";
        public const string EmbeddedWithdrawal = "EmbeddedWithdrawal";
        /// <summary>
        /// Copy feature screens: provider lists and filters, provider details, follower performance
        /// and fund moves.
        /// </summary>
        public const string Copying = "Copying";
        /// <summary>
        /// Second exception: the value is "StrategyProviders", without the Filtered prefix. The
        /// compiler does not reject two constants with the same value, so a new entry valued
        /// "StrategyProviders" would merge both screens under one name.
        /// </summary>
        public const string FilteredStrategyProviders = "StrategyProviders";
        public const string FavoriteStrategyProviders = "FavoriteStrategyProviders";
        public const string StrategyProvidersFilter = "StrategyProvidersFilter";
        public const string StrategyProviderOverview = "StrategyProviderOverview";
        public const string StrategyProviderDescription = "StrategyProviderDescription";
        public const string FollowerPerformance = "FollowerPerformance";
        public const string BecomeStrategyProvider = "BecomeStrategyProvider";
        public const string StartCopying = "StartCopying";
        public const string StopCopying = "StopCopying";
        public const string AddFunds = "AddFunds";
        public const string RestartAddFunds = "RestartAddFunds";
        public const string RemoveFunds = "RemoveFunds";
        public const string PartnerHistory = "PartnerHistory";
        public const string SetEquityStopLoss = "SetEquityStopLoss";
        public const string Browser = "Browser";
        public const string HtmlViewer = "HtmlViewer";
        public const string NewsTimeline = "NewsTimeline";
        public const string NewsDetails = "NewsDetails";
        /// <summary>
        /// Test tool screens are tracked like any other screen.
        /// </summary>
        public const string AllFlagsTestTool = "AllFlagsTestTool";
        public const string EditNotification = "EditNotification";
        public const string EditEmailStatementSetting = "EditEmailStatementSetting";
        /// <summary>
        /// Some values from here on end in ViewModel (also TargetSettingsViewModel,
        /// DepositTabViewModel and EmptyInternetIndependentViewModel). They are ids like the rest:
        /// renaming the field keeps the tracked name, and only editing the string changes it.
        /// </summary>
        public const string WireTransferTabViewModel = "WireTransferTabViewModel";
        public const string AutochartistDetails = "AutochartistDetails";
        public const string DepositWithdrawal = "DepositWithdrawal";
        public const string EmptyInternetIndependentViewModel = "EmptyInternetIndependentViewModel";
        public const string FeatureMonitorTestTool = "FeatureMonitorTestTool";
        public const string TargetDetails = "TargetDetails";
        public const string TargetSettingsViewModel = "TargetSettingsViewModel";
        public const string Bonuses = "Bonuses";
        public const string SolsatoLogin = "SolsatoLogin";
        public const string SolsatoSignUp = "SolsatoSignUp";
        public const string CustomColorPicker = "CustomColorPicker";
        public const string AffectedSymbols = "AffectedSymbols";
        public const string PromptReview = "PromptReview";
        public const string FilterEvents = "FilterEvents";
        public const string FxStreetDetails = "FxStreetDetails";
        public const string BlotterApp = "BlotterApp";
        public const string DepositTabViewModel = "DepositTabViewModel";
        public const string AutochartistSymbolAliases = "AutochartistSymbolAliases";
        public const string TradingCentralSymbolAliases = "TradingCentralSymbolAliases";
        /// <summary>
        /// Dialog ids: modal and modeless confirmation dialogs get distinct values, as do the chart
        /// tutorial dialog and its confirmation.
        /// </summary>
        public const string SelectLanguageDialog = "SelectLanguageDialog";
        public const string CopyHelp = "CopyHelp";
        public const string ModalConfirmationDialog = "ModalConfirmationDialog";
        public const string ModelessConfirmationDialog = "ModelessConfirmationDialog";
        public const string StrategyProvidersSortingDialog = "StrategyProvidersSortingDialog";
        /// <summary>
        /// Account and onboarding screens end the list; a new screen needs a value not used above.
        /// </summary>
        public const string TradingAccounts = "TradingAccounts";
        public const string ForgotPassword = "ForgotPassword";
        public const string CreateFirstAccount = "CreateFirstAccount";
        public const string ChartTutorialDialog = "ChartTutorialDialog";
        public const string ChartTutorialConfirmationDialog = "ChartTutorialConfirmationDialog";
    }
}
