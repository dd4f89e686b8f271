/*
 * Holds the fixed strings used for analytics. Nested static classes group event names, property
 * keys, property values, alert types, authentication channels and one integrations value. Every
 * member is a const string, so its text is compiled into each caller, and any change to a value
 * means rebuilding the code that uses it. Handlers, property providers and extension methods read
 * these constants instead of writing literals: the alert-price provider sets Properties.Type to an
 * AlertTypes value, and the trade-side extension returns Values.Buy or Values.Sell. Some texts
 * repeat across classes, such as "email" and "all", so a constant's role comes from its class, not
 * its text.
 */
namespace Common.Infrastructure.Analytic
{
    public static class AnalyticsConstants
    {
        /// <summary>
        /// Event names passed to tracking. The identifier and the sent text often differ, so search
        /// by the string when matching recorded data, not by the constant name. For example,
        /// KycScreenOpened is sent as "kycOpened", KycStep1Filled as "kycStep1" and
        /// DepositScreenOpened as "depositOpened".
        /// </summary>
        public static class Events
        {
            public const string RegWindowOpened = "regWindowOpened";
            public const string SignUpClicked = "signUpClicked";
            /// <summary>
            /// The sent text is capitalized as "pellaRoCreated", which differs from both the
            /// identifier and Properties.BlotterPellaroEvents ("pellaroEvents"). Default string
            /// comparison is case-sensitive, so this exact casing is what any consumer must match.
            /// </summary>
            public const string PellaroCreated = "pellaRoCreated";
            public const string WasAuthorized = "wasAuthorized";
            public const string LoggedIn = "loggedIn";
            public const string AccountWindowOpened = "accountWindowOpened";
            public const string AccountCreated = "accountCreated";
            /// <summary>
            /// This is the only event text that starts with a digit ("15SecInApp"), while the
            /// identifier spells the number out.
            /// </summary>
            public const string FifteenSecondsInApp = "15SecInApp";
            public const string ConfirmEmailLinkRequested = "confirmEmailLinkRequested";

            public const string KycScreenOpened = "kycOpened";
            public const string KycStep1Filled = "kycStep1";
            public const string KycStep2Filled = "kycStep2";
            public const string KycScreenSubmitted = "kycSubmitted";
            public const string KycDocsOpened = "kycDocsOpened";
            public const string DepositScreenOpened = "depositOpened";

            public const string TeldalioPartnerLinkClicked = "teldalioPartnerLinkClicked";

            /// <summary>
            /// Sent as "logInOpened" with a capital I, unlike SignInClicked's "signInClicked" and
            /// LoggedIn's "loggedIn".
            /// </summary>
            public const string LoginOpened = "logInOpened";
            public const string SignInClicked = "signInClicked";

            public const string AccountSwitched = "accountSwitched";

            public const string WithdrawalOpened = "withdrawalOpened";
            public const string WithdrawalSent = "withdrawalSent";

            public const string OrderSubmitted = "orderSubmitted";
            public const string OrderAccepted = "orderAccepted";

            public const string ShareOpened = "shareOpened";
            public const string ShareLinkCopied = "shareLinkCopied";

            public const string SignOutClicked = "signOutClicked";

            public const string SwitchToLiveBadgeClicked = "switchToLiveBadgeClicked";

            public const string CreateWatchlistOpened = "createWatchlistOpened";
            public const string WatchlistCreated = "watchlistCreated";
            public const string WatchlistSymbolAdded = "watchlistSymbolAdded";
            public const string PriceAlertCreated = "priceAlertCreated";
            public const string PriceAlertRemoved = "priceAlertRemoved";

            public const string ModifyPositionOpened = "modifyPositionOpened";
            public const string ProtectionAdded = "protectionAdded";

            public const string ToolApplied = "toolApplied";
            public const string ChartTypeChanged = "chartTypeChanged";
            public const string IndicatorAdded = "indicatorAdded";
            public const string ChatOpened = "chatOpened";
            public const string ChatMessageSent = "chatMessageSent";

            public const string PartnerRequestSent = "partnerRequestSent";

            public const string SparkChartsSettingsOpened = "sparkChartsSettingsOpened";

            public const string PromptReviewShown = "promptReviewShown";

            public const string TutorialShown = "tutorialShown";
            public const string TutorialPostponed = "tutorialPostponed";
            public const string TutorialStarted = "tutorialStarted";
            public const string TutorialStepPassed = "tutorialStepPassed";
            public const string TutorialFinished = "tutorialFinished";


            public const string BlotterOpened = "blotterOpened";
            /// <summary>
            /// The names from GoToStrategyTap through RepeatOrderTap keep the "Tap" suffix in their
            /// sent text, unlike the "Clicked" and "Opened" names above.
            /// </summary>
            public const string GoToStrategyTap = "goToStrategyTap";
            public const string GoToInvestmentTap = "goToInvestmentTap";
            public const string RemoveFundsTap = "removeFundsTap";
            public const string ManageSessionsTap = "manageSessionsTap";
            public const string CalendarAffectedSymbolsTap = "calendarAffectedSymbolsTap";
            public const string ModifyPositionTap = "modifyPositionTap";
            public const string OpenDealTap = "openDealTap";
            public const string RepeatOrderTap = "repeatOrderTap";
            public const string BlotterFilterApplied = "blotterFilterApplied";
            public const string BlotterEventShown = "blotterEventShown";

            public const string BecomeStrategyProviderOpened = "becomeStrategyProviderOpened";

            public const string StrategyPageOpened = "strategyPageOpened";
            public const string StartCopyingOpened = "startCopyingOpened";
            public const string StopCopyingOpened = "stopCopyingOpened";
            public const string CopyingStarted = "copyingStarted";
            public const string CopyingStopped = "copyingStopped";
            public const string CopyingRestarted = "copyingRestarted";
            public const string StrategiesFilterApplied = "strategiesFilterApplied";
            public const string InvestmentStrategyOpened = "investmentStrategyOpened";
            public const string StrategyAddFunds = "strategyAddFunds";
            public const string StrategyRemoveFunds = "strategyRemoveFunds";
            public const string StrategyEquityStopLossSet = "strategyEquityStopLossSet";
            public const string StrategyEquityStopLossRemoved = "strategyEquityStopLossRemoved";

            /// <summary>
            /// The chart tutorial events are distinct from the general Tutorial events above:
            /// "chartTutorialStarted" never equals "tutorialStarted", so code that reacts to
            /// tutorials must handle both families.
            /// </summary>
            public const string ChartTutorialFinished = "chartTutorialFinished";
            public const string ChartTutorialStarted = "chartTutorialStarted";
            public const string ChartTutorialSkipped = "chartTutorialSkipped";
        }

        /// <summary>
        /// Keys for event and user properties. Most are camelCase, but a few keep other forms that
        /// must be preserved exactly. FirstName, LastName, AndroidDevices and IosDevices begin with
        /// "$". OS and Roi are sent upper-case as "OS" and "ROI", and StrategiesFilterRoi is sent
        /// as "strategiesFilterROI".
        /// </summary>
        public static class Properties
        {
            public const string UserId = "userId";
            public const string Email = "email";
            public const string FirstName = "$first_name";
            public const string LastName = "$last_name";
            public const string Channel = "channel";
            public const string FirstOpen = "firstOpen";
            public const string Product = "product";
            public const string Device = "device";
            public const string AndroidDevices = "$android_devices";
            public const string IosDevices = "$ios_devices";
            public const string CampaignSource = "campaignSource";
            public const string CampaignMedium = "campaignMedium";
            public const string CampaignName = "campaignName";
            public const string CampaignTerm = "campaignTerm";
            public const string CampaignGclid = "campaignGclid";
            public const string Plant = "plant";
            public const string BrokerName = "brokerName";
            public const string PartnerBrokerName = "partnerBrokerName";
            public const string Account = "account";
            public const string Environment = "environment";
            public const string SymbolName = "symbolName";
            public const string TimeFrame = "timeFrame";
            public const string ChartType = "chartType";
            public const string PreviousChartType = "previousChartType";
            /// <summary>
            /// Type ("type") is the key that AlertPricePropertyProvider fills with an AlertTypes
            /// value.
            /// </summary>
            public const string Type = "type";
            public const string Volume = "volume";
            public const string OrderType = "orderType";
            public const string AppVersion = "appVersion";
            public const string OS = "OS";
            public const string Created = "created";
            public const string AnonymousId = "anonymousId";
            public const string Method = "method";
            public const string Count = "count";
            public const string OrderMethod = "orderMethod";
            public const string Theme = "theme";
            public const string Direction = "direction";
            public const string PositionDirection = "positionDirection";
            public const string ClosingOrder = "closingOrder";
            public const string HasStopLoss = "hasStopLoss";
            public const string HasTakeProfit = "hasTakeProfit";
            public const string Asset = "asset";
            public const string AssetClass = "assetClass";
            public const string Amount = "amount";
            public const string AmountUSD = "amountUSD";
            public const string RegistrationDate = "registrationDate";
            public const string Indicator = "indicator";
            public const string Tool = "tool";
            public const string TimePeriod = "timePeriod";
            public const string MobileInputShown = "mobileInputShown";

            public const string Step = "step";
            public const string Progress = "progress";
            public const string TradeResult = "tradeResult";
            public const string TotalStepsInFlow = "totalStepsInFlow";
            public const string KycStatus = "kycStatus";
            /// <summary>
            /// LiveAccount is a key. Its values, "live" and "demo", come from Values through the
            /// environment extensions.
            /// </summary>
            public const string LiveAccount = "liveAccount";

            public const string ProviderId = "providerId";
            public const string Roi = "ROI";
            public const string Leverage = "leverage";
            public const string Since = "since";
            public const string Currency = "currency";
            public const string StrategyEnvironment = "strategyEnvironment";
            public const string Equity = "equity";
            public const string PerformanceFee = "performanceFee";
            public const string ManagementFee = "managementFee";

            public const string StrategiesFilterAccountType = "strategiesFilterAccountType";
            public const string StrategiesFilterRoi = "strategiesFilterROI";
            public const string StrategiesFilterTime = "strategiesFilterTime";
            public const string StrategiesFilterCopiers = "strategiesFilterCopiers";
            public const string StrategiesFilterCopyingCapital = "strategiesFilterCopyingCapital";
            public const string StrategiesFilterVolumeFee = "strategiesFilterVolumeFee";
            public const string StrategiesFilterManagementFee = "strategiesFilterManagementFee";
            public const string StrategiesFilterPerformanceFee = "strategiesFilterPerformanceFee";
            public const string StrategiesFilterAge = "strategiesFilterAge";

            public const string StrategyDeleted = "strategyDeleted";
            public const string AddedAmount = "addedAmount";
            public const string RemovedAmount = "removedAmount";
            public const string EquityStopLossValue = "equityStopLossValue";

            public const string Profit = "profit";

            public const string ReviewOpened = "reviewOpened";

            /// <summary>
            /// BlotterEventId and BlotterEvent are keys, while the Blotter constants below them
            /// hold texts without a "blotter" prefix. For example, BlotterCalendar is just
            /// "calendar" and BlotterDeposit is just "deposit".
            /// </summary>
            public const string BlotterEventId = "blotterEventId";
            public const string BlotterEvent = "blotterEvent";

            public const string BlotterMarketAnalysis = "marketAnalysis";
            public const string BlotterCalendar = "calendar";
            public const string BlotterAutochartist = "autochartist";
            public const string BlotterTradingCentral = "tradingCentral";
            public const string BlotterFinancialNews = "financialNews";
            public const string BlotterCryptoNews = "cryptoNews";
            
            public const string BlotterAllTradingAccounts = "allTradingAccounts";
            public const string BlotterTradingEvents = "tradingEvents";
            public const string BlotterMarketOrderFilled = "marketOrderFilled";
            public const string BlotterPendingOrderFilled = "pendingOrderFilled";
            public const string BlotterPositionModified = "positionModified";
            public const string BlotterPositionClosed = "positionClosed";
            public const string BlotterPendingOrderRejected = "pendingOrderRejected";
            public const string BlotterTransactions = "transactions";
            public const string BlotterDeposit = "deposit";
            public const string BlotterWithdrawal = "withdrawal";

            public const string BlotterCopyEvents = "copyEvents";
            public const string BlotterInvestorAlerts = "investorAlerts";
            public const string BlotterProviderAlerts = "providerAlerts";

            public const string BlotterPellaroEvents = "pellaroEvents";
            /// <summary>
            /// BlotterLogin is "login", which is not the event text "loggedIn" used by
            /// Events.LoggedIn.
            /// </summary>
            public const string BlotterLogin = "login";
            /// <summary>
            /// Has the same text as Events.AccountCreated ("accountCreated"), so the string alone
            /// cannot show which of the two constants produced it.
            /// </summary>
            public const string BlotterAccountCreated = "accountCreated";

            /// <summary>
            /// The key is "appsflyerId", with a lower-case f, unlike the identifier.
            /// </summary>
            public const string AppsFlyerId = "appsflyerId";
        }

        /// <summary>
        /// Holds a single value, "All", which is capitalized unlike Values.All and AlertTypes.All
        /// (both "all"). Under case-sensitive comparison the three are not interchangeable.
        /// </summary>
        public static class Integrations
        {
            public const string All = "All";
        }

        /// <summary>
        /// Shared property values. Null and False are the literal texts "null" and "false", not C#
        /// null or a bool. EnvironmentTypeAnalyticExtensions returns real null for a missing
        /// environment rather than Values.Null, so the two must not be mixed up.
        /// </summary>
        public static class Values
        {
            public const string Null = "null";
            public const string Unknown = "unknown";
            /// <summary>
            /// Manually and Automatically are the results of AccountCreationReason.Manual and
            /// AccountCreationReason.Auto in the account-creation-reason extension.
            /// </summary>
            public const string Manually = "manually";
            public const string Automatically = "automatically";
            /// <summary>
            /// Live and Demo are returned both for EnvironmentType values and by
            /// IsLiveToAnalyticString, where true gives "live" and false gives "demo".
            /// </summary>
            public const string Live = "live";
            public const string Demo = "demo";
            /// <summary>
            /// Buy and Sell are the only strings the trade-side extension can return. Any other
            /// TradeSide value throws there instead.
            /// </summary>
            public const string Buy = "buy";
            public const string Sell = "sell";
            public const string False = "false";
            public const string All = "all";
            public const string Partly = "partly";
        }

        /// <summary>
        /// Values chosen by AlertPricePropertyProvider for the "type" key. Popup is used when no
        /// price alert exists or when neither email nor push is allowed. All is used when both are
        /// allowed. Otherwise the result is Email or Push.
        /// </summary>
        public static class AlertTypes
        {
            public const string Email = "email";
            public const string Push = "push";
            public const string All = "all";
            public const string Popup = "popup";
        }

        /// <summary>
        /// Authentication channel texts. Email shares "email" with Properties.Email and
        /// AlertTypes.Email, so only the containing class tells them apart.
        /// </summary>
        public static class AuthenticationChannels
        {
            public const string Email = "email";
            public const string Facebook = "facebook";
            public const string Google = "google";
            public const string Apple = "apple";
            public const string Token = "token";
        }
    }
}
