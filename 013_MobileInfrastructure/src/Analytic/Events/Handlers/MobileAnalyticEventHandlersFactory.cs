/*
 * Builds analytic event handlers and hands them out by event type. The constructor stores the
 * property providers and creates the deposit-to-USD exchanger provider. It then registers one
 * handler delegate per event type, each with an event name and a chain of properties read from the
 * event or from shared providers. Create looks up the requested type and invokes its delegate,
 * falling back to a dummy handler and a warning when none is registered. Money values go through
 * ExchangeToUsd, which reads the exchanger when an event is handled, and Dispose releases the
 * exchanger provider this object created.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Account;
using Common.Domain.Analytic.Events.Pellaro;
using Common.Domain.Analytic.Events.Partners;
using Common.Domain.Analytic.Events.Trading;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Symbols.Exchangers.Extensions;
using Common.Infrastructure.Analytic;
using Common.Infrastructure.Analytic.Events.Handlers;
using Common.Infrastructure.Analytic.Events.Handlers.Extensions;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Analytic.Events.Tutorial;
using Mobile.Infrastructure.Analytic.Events.Handlers.Extensions;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Mobile.Infrastructure.Blotter.Analytic;
using Mobile.ViewModels.Blotter.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    /// <summary>
    /// Exported to the container as the IAnalyticEventHandlersFactory with InstanceKind.Single. It
    /// owns the exchanger provider it creates, so it also implements IDisposable.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IAnalyticEventHandlersFactory))]
    public class MobileAnalyticEventHandlersFactory : IAnalyticEventHandlersFactory, IDisposable
    {
        #region Fields

        private readonly IAlertPricePropertyProvider _alertPricePropertyProvider;
        /// <summary>
        /// Queried inside the property lambdas of pellaRoCreated and loggedIn. The anonymous id is
        /// therefore read each time such an event is handled, not once at registration.
        /// </summary>
        private readonly IAnalyticsAnonymousIdProvider _analyticsAnonymousIdProvider;
        /// <summary>
        /// Keyed by the concrete event type, not by the event name. Two types can share a name,
        /// such as the blotter and copy variants of goToStrategyTap, without clashing. Filled only
        /// by AddFactory during construction.
        /// </summary>
        private readonly Dictionary<Type, Func<IAnalyticEventHandler>> _handlerFactories = new Dictionary<Type, Func<IAnalyticEventHandler>>();
        private readonly IColorThemePropertyProvider _colorThemePropertyProvider;
        private readonly IAnalyticEventCommonPropertiesProvider _commonPropertiesProvider;
        private readonly IDepositAssetPropertyProvider _depositAssetPropertyProvider;
        /// <summary>
        /// Created once in the constructor from the injected factory and owned by this instance.
        /// Its Value is read on every conversion in ExchangeToUsd, and Dispose disposes it.
        /// </summary>
        private readonly IDepositToUsdExchangerProvider _depositToUsdExchangerProvider;
        /// <summary>
        /// Used only when an event type has no registered factory. Its FailIfNeeded call runs right
        /// after the warning is logged.
        /// </summary>
        private readonly IDevFailService _devFailService;
        private readonly ILoggedInCidUserAnalyticEventPropertyProvider _loggedInCidUserPropertyProvider;
        /// <summary>
        /// Added as a whole property bundle to many logged-in events and also to the anonymous
        /// signOutClicked event. Its properties are appended at the point in each chain where
        /// WithProperties is called.
        /// </summary>
        private readonly ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider _loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider;
        private readonly ITradingAccountPropertyProvider _tradingAccountPropertyProvider;

        #endregion

        #region Constructors

        public MobileAnalyticEventHandlersFactory(ILoggedInCidUserAnalyticEventPropertyProvider loggedInCidUserPropertyProvider,
                                                  IAnalyticEventCommonPropertiesProvider commonPropertiesProvider,
                                                  ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider,
                                                  IDevFailService devFailService,
                                                  IAnalyticsAnonymousIdProvider analyticsAnonymousIdProvider,
                                                  IColorThemePropertyProvider colorThemePropertyProvider,
                                                  IDepositAssetPropertyProvider depositAssetPropertyProvider,
                                                  ITradingAccountPropertyProvider tradingAccountPropertyProvider,
                                                  IFactory<IDepositToUsdExchangerProvider> depositToUsdExchangerProviderFactory,
                                                  IAlertPricePropertyProvider alertPricePropertyProvider)
        {
            _loggedInCidUserPropertyProvider = loggedInCidUserPropertyProvider;
            _commonPropertiesProvider = commonPropertiesProvider;
            _loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider = loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider;
            _devFailService = devFailService;
            _analyticsAnonymousIdProvider = analyticsAnonymousIdProvider;
            _colorThemePropertyProvider = colorThemePropertyProvider;
            _depositAssetPropertyProvider = depositAssetPropertyProvider;
            _tradingAccountPropertyProvider = tradingAccountPropertyProvider;
            // The factory is asked for an instance exactly once. Every later conversion reuses
            // this instance and reads its current Value, so a null or not-ready exchanger at this
            // point does not fix the outcome for later events.
            _depositToUsdExchangerProvider = depositToUsdExchangerProviderFactory.Create();
            _alertPricePropertyProvider = alertPricePropertyProvider;

            // This must stay after the field assignments. The registration methods pass
            // _commonPropertiesProvider, _loggedInCidUserPropertyProvider and the other providers
            // into WithProperties immediately, so calling it earlier would hand them null fields.
            InitializeFactories();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a handler for the given event type. The stored delegate is invoked on every call
        /// rather than a handler being cached here. For registered types the delegate is the Create
        /// method of that type's configurable factory.
        /// </summary>
        public IAnalyticEventHandler Create(Type eventType)
        {
            // The fallback is produced by CreateDummyHandler, which logs and may involve the
            // dev-fail service. The trailing parentheses invoke whichever delegate comes back, so
            // an unknown type yields a new DummyAnalyticEventHandler on each call.
            return _handlerFactories.GetOrCreateItem(eventType, CreateDummyHandler)();
        }

        /// <summary>
        /// Registers every event type the mobile app reports. Each Add…EventFactory call adds one
        /// dictionary entry. The chained WithProperty, WithOptionalProperty and WithProperties
        /// calls configure the returned factory. A type registered twice, here or in the three
        /// helper groups, makes Dictionary.Add throw and fails construction.
        /// </summary>
        private void InitializeFactories()
        {
            // Anonymous events receive only the common properties before their own. They do not
            // get the logged-in CID user bundle that AddLoggedInEventFactory adds.
            AddAnonymousEventFactory<ChartTutorialFinished>("chartTutorialFinished");
            // The enum name is lowercased with a culture-sensitive ToLower. For example, a member
            // named SomeMethod would be sent as "somemethod".
            AddAnonymousEventFactory<ChartTutorialStarted>("chartTutorialStarted")
            .WithProperty("method", e => e.ChartTutorialStartedMethod.ToString().ToLower());
            AddAnonymousEventFactory<ChartTutorialSkipped>("chartTutorialSkipped")
            .WithProperty("method", e => e.ChartTutorialSkippedMethod.ToString().ToLower());

            // The bool firstOpen is sent as the lowercased text "true" or "false".
            // mobileInputShown is passed through without conversion.
            AddAnonymousEventFactory<RegWindowOpenedAnalyticEvent>("regWindowOpened")
            .WithProperty("firstOpen", e => e.IsFirstOpen.ToString().ToLower())
            .WithProperty("mobileInputShown", e => e.MobileInputShown);

            // signUpClicked and signInClicked map the registration method through the same
            // ToAnalyticString extension. Both record mobileInputShown.
            AddAnonymousEventFactory<SignUpClickedAnalyticEvent>("signUpClicked")
            .WithProperty("channel", e => e.RegistrationMethod.ToAnalyticString())
            .WithProperty("mobileInputShown", e => e.MobileInputShown);
            AddAnonymousEventFactory<LoginOpenedAnalyticEvent>("logInOpened")
            .WithProperty("mobileInputShown", e => e.MobileInputShown);
            AddAnonymousEventFactory<SignInClickedAnalyticEvent>("signInClicked")
            .WithProperty("channel", e => e.RegistrationMethod.ToAnalyticString())
            .WithProperty("mobileInputShown", e => e.MobileInputShown);
            AddAnonymousEventFactory<WasAuthorizedAnalyticEvent>("wasAuthorized");
            // The event name is used exactly as written. appsflyerId is the only optional property
            // here. anonymousId is not taken from the event but from the anonymous id provider
            // when the event is handled.
            AddAnonymousEventFactory<PellaroCreatedAnalyticEvent>("pellaRoCreated")
            .WithProperty("userId", e => e.UserId)
            .WithProperty("channel", e => e.Channel)
            .WithOptionalProperty("appsflyerId", e => e.AppsFlyerId)
            .WithProperty("anonymousId", e => _analyticsAnonymousIdProvider.GetAnonymousId());

            // Same userId, channel and anonymousId shape as pellaRoCreated, without the optional
            // appsflyerId.
            AddAnonymousEventFactory<LoggedInAnalyticEvent>("loggedIn")
            .WithProperty("userId", e => e.UserId)
            .WithProperty("channel", e => e.Channel)
            .WithProperty("anonymousId", e => _analyticsAnonymousIdProvider.GetAnonymousId());

            // A logged-in event, so it gets the common and CID user bundles before the trader
            // account environment bundle.
            AddLoggedInEventFactory<FifteenSecondsInAppAnalyticEvent>("15SecInApp")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<AccountWindowOpenedAnalyticEvent>("accountWindowOpened");
            // environment is optional and derived from IsLive by IsLiveToAnalyticString. account
            // and created are always set, with created taken from the reason's analytic string.
            AddLoggedInEventFactory<AccountCreatedAnalyticEvent>("accountCreated")
            .WithProperty("account", e => e.TraderId)
            .WithOptionalProperty("environment", e => e.IsLive.IsLiveToAnalyticString())
            .WithProperty("created", e => e.Reason.ToAnalyticString());

            AddLoggedInEventFactory<EmailConfirmationLinkRequestedAnalyticEvent>("confirmEmailLinkRequested");
            AddLoggedInEventFactory<KycScreenOpenedAnalyticEvent>("kycOpened");
            AddLoggedInEventFactory<KycStep1FilledAnalyticEvent>("kycStep1");
            AddLoggedInEventFactory<KycStep2FilledAnalyticEvent>("kycStep2");
            AddLoggedInEventFactory<KycScreenSubmittedAnalyticEvent>("kycSubmitted");
            AddLoggedInEventFactory<KycDocsOpenedAnalyticEvent>("kycDocsOpened");
            AddLoggedInEventFactory<DepositScreenOpenedAnalyticEvent>("depositOpened");
            // account and environment come from the new trader credentials rather than the current
            // session. The two blotter properties are optional and use the same names as the
            // blotter tap events.
            AddLoggedInEventFactory<MobileAccountSwitchedAnalyticEvent>("accountSwitched")
            .WithProperty("account", e => e.NewTraderCredentials.TraderId)
            .WithOptionalProperty("environment", e => e.NewTraderCredentials.EnvironmentType.ToAnalyticString())
            .WithOptionalProperty("blotterEventId", e => e.ItemId)
            .WithOptionalProperty("blotterEvent", e => e.AnalyticItemType);
            // withdrawalOpened carries the deposit asset bundle. withdrawalSent instead reads
            // asset and amount from the event itself.
            AddLoggedInEventFactory<WithdrawalOpenedAnalyticEvent>("withdrawalOpened")
            .WithProperties(_depositAssetPropertyProvider);
            // amount is sent as the event holds it. amountUSD is the string from ExchangeToUsd,
            // which is "unknown" whenever no usable exchanger is available.
            AddLoggedInEventFactory<WithdrawalSentAnalyticEvent>("withdrawalSent")
            .WithProperty("asset", e => e.Asset)
            .WithProperty("amount", e => e.Amount)
            .WithProperty("amountUSD", e => ExchangeToUsd(e.Amount));

            AddLoggedInEventFactory<ShareOpenedAnalyticEvent>("shareOpened")
            .WithProperties(_tradingAccountPropertyProvider);
            AddLoggedInEventFactory<ShareLinkCopiedAnalyticEvent>("shareLinkCopied")
            .WithProperties(_tradingAccountPropertyProvider);
            // orderSubmitted and orderAccepted register the same properties in the same order. The
            // environment bundle sits between orderType and orderMethod, and the colour theme
            // bundle comes last, so a change to one chain usually belongs in both.
            AddLoggedInEventFactory<OrderSubmittedAnalyticEvent>("orderSubmitted")
            .WithProperty("account", e => e.Account.TraderId)
            .WithProperty("closingOrder", e => e.IsClosingOrder)
            .WithProperty("hasStopLoss", e => e.HasStopLoss)
            .WithProperty("hasTakeProfit", e => e.HasTakeProfit)
            .WithProperty("direction", e => e.Direction.ToAnalyticString())
            .WithProperty("symbolName", e => e.SymbolName)
            .WithProperty("volume", e => e.Volume)
            .WithProperty("orderType", e => e.OrderType)
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("orderMethod", e => e.MethodName)
            .WithProperties(_colorThemePropertyProvider);
            AddLoggedInEventFactory<OrderAcceptedAnalyticEvent>("orderAccepted")
            .WithProperty("account", e => e.Account.TraderId)
            .WithProperty("closingOrder", e => e.IsClosingOrder)
            .WithProperty("hasStopLoss", e => e.HasStopLoss)
            .WithProperty("hasTakeProfit", e => e.HasTakeProfit)
            .WithProperty("direction", e => e.Direction.ToAnalyticString())
            .WithProperty("symbolName", e => e.SymbolName)
            .WithProperty("volume", e => e.Volume)
            .WithProperty("orderType", e => e.OrderType)
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("orderMethod", e => e.MethodName)
            .WithProperties(_colorThemePropertyProvider);

            // The event name is used as it stands. Only the partner broker name is added beyond
            // the logged-in bundles.
            AddLoggedInEventFactory<FeaturedBrokerLinkClickedAnalyticEvent>("teldalioPartnerLinkClicked")
            .WithProperty("partnerBrokerName", e => e.PartnerBrokerName);

            // Registered as anonymous, so it skips the CID user bundle. It still carries the
            // trader account environment bundle.
            AddAnonymousEventFactory<SignOutClickedAnalyticEvent>("signOutClicked")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            AddLoggedInEventFactory<SwitchToLiveRibbonClickedAnalyticEvent>("switchToLiveBadgeClicked");

            AddLoggedInEventFactory<CreateWatchlistOpenedAnalyticEvent>("createWatchlistOpened")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            AddLoggedInEventFactory<WatchlistCreatedAnalyticEvent>("watchlistCreated")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("method", e => e.Method);

            AddLoggedInEventFactory<WatchlistSymbolAddedAnalyticEvent>("watchlistSymbolAdded")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("method", e => e.Method)
            .WithProperty("count", e => e.Count)
            .WithProperty("assetClass", e => e.AssetClass)
            .WithProperty("symbolName", e => e.SymbolName);

            // Combines the environment bundle with the alert price bundle before the event's own
            // method and symbol.
            AddLoggedInEventFactory<PriceAlertCreatedAnalyticEvent>("priceAlertCreated")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperties(_alertPricePropertyProvider)
            .WithProperty("method", e => e.Method)
            .WithProperty("symbolName", e => e.SymbolName);

            AddLoggedInEventFactory<PriceAlertRemovedAnalyticEvent>("priceAlertRemoved")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("method", e => e.Method);

            AddLoggedInEventFactory<ModifyPositionOpenedEvent>("modifyPositionOpened")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<ProtectionAddedEvent>("protectionAdded")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("method", e => e.Method)
            .WithProperty("hasStopLoss", e => e.HasStopLoss)
            .WithProperty("hasTakeProfit", e => e.HasTakeProfit)
            .WithProperty("positionDirection", e => e.PositionDirection.ToAnalyticString());

            // toolApplied, chartTypeChanged and indicatorAdded share symbolName, timeFrame and
            // chartType. The time frame goes through ToAnalyticString, while chart types use plain
            // enum ToString with original casing, unlike the lowercased tutorial methods.
            AddLoggedInEventFactory<ToolAppliedEvent>("toolApplied")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("tool", e => e.Tool)
            .WithProperty("symbolName", e => e.SymbolName)
            .WithProperty("timeFrame", e => e.ChartFramePeriod.ToAnalyticString())
            .WithProperty("chartType", e => e.ChartType.ToString());

            AddLoggedInEventFactory<ChartTypeChangedEvent>("chartTypeChanged")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("previousChartType", e => e.PreviousChartType.ToString())
            .WithProperty("symbolName", e => e.SymbolName)
            .WithProperty("timeFrame", e => e.ChartFramePeriod.ToAnalyticString())
            .WithProperty("chartType", e => e.ChartType.ToString());

            AddLoggedInEventFactory<IndicatorAddedEvent>("indicatorAdded")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("indicator", e => e.Indicator)
            .WithProperty("symbolName", e => e.SymbolName)
            .WithProperty("timeFrame", e => e.ChartFramePeriod.ToAnalyticString())
            .WithProperty("chartType", e => e.ChartType.ToString());

            AddLoggedInEventFactory<ChatOpenedEvent>("chatOpened")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<ChatMessageSentEvent>("chatMessageSent")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<PartnerRequestSentEvent>("partnerRequestSent")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<SparkChartsSettingsOpenedEvent>("sparkChartsSettingsOpened")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("timePeriod", e => e.TimePeriod);

            // profit is taken directly from the event's USD value and does not go through
            // ExchangeToUsd.
            AddLoggedInEventFactory<PromptReviewShownEvent>("promptReviewShown")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("profit", e => e.ProfitInUsd)
            .WithProperty("reviewOpened", e => e.ReviewOpened);

            // Because keys are types, the order of these three groups does not change lookups. It
            // only decides which Add throws if a type were registered in two places.
            AddTutorialHandlerFactories();
            AddCopyHandlerFactories();
            AddBlotterHandlerFactories();
        }

        /// <summary>
        /// Blotter events, all logged-in. Apart from blotterOpened and blotterFilterApplied, each
        /// one reports the item id and item type of the blotter entry involved.
        /// </summary>
        private void AddBlotterHandlerFactories()
        {
            AddLoggedInEventFactory<BlotterOpenedAnalyticEvent>("blotterOpened");
            AddLoggedInEventFactory<GoToStrategyTapAnalyticEvent>("goToStrategyTap")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);
            AddLoggedInEventFactory<GoToInvestmentTapAnalyticEvent>("goToInvestmentTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);

            AddLoggedInEventFactory<RemoveFundsTapAnalyticEvent>("removeFundsTap")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);

            AddLoggedInEventFactory<ManageSessionsTapAnalyticEvent>("manageSessionsTap")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);

            AddLoggedInEventFactory<CalendarAffectedSymbolsTapAnalyticEvent>("calendarAffectedSymbolsTap")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);

            AddLoggedInEventFactory<ModifyPositionTapAnalyticEvent>("modifyPositionTap")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);

            AddLoggedInEventFactory<OpenDealTapAnalyticEvent>("openDealTap")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);

            AddLoggedInEventFactory<RepeatOrderTapAnalyticEvent>("repeatOrderTap")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);

            // Groups that can be partly selected (market analysis, all accounts, trading events,
            // transactions, copy events, PELLARO events) go through the indeterminate-boolean
            // conversion. Their individual sub-filters are passed as is.
            AddLoggedInEventFactory<BlotterFilterAppliedAnalyticEvent>("blotterFilterApplied")
            .WithProperty("marketAnalysis", e => e.MarketAnalysisFilterValue.ToIndeterminateBooleanAnalyticString())
            .WithProperty("calendar", e => e.CalendarFilterValue)
            .WithProperty("autochartist", e => e.AutochartistFilterValue)
            .WithProperty("tradingCentral", e => e.TradingCentralFilterValue)
            .WithProperty("financialNews", e => e.FinancialNewsFilterValue)
            .WithProperty("cryptoNews", e => e.CryptoNewsFilterValue)
            .WithProperty("allTradingAccounts", e => e.AllTradingAccountsFilterValue.ToIndeterminateBooleanAnalyticString())
            .WithProperty("tradingEvents", e => e.TradingEventsFilterValue.ToIndeterminateBooleanAnalyticString())
            .WithProperty("marketOrderFilled", e => e.MarketOrderFilledFilterValue)
            .WithProperty("pendingOrderFilled", e => e.PendingOrderFilledFilterValue)
            .WithProperty("positionModified", e => e.PositionModifiedFilterValue)
            .WithProperty("positionClosed", e => e.PositionClosedFilterValue)
            .WithProperty("pendingOrderRejected", e => e.PendingOrderRejectedFilterValue)
            .WithProperty("transactions", e => e.TransactionsFilterValue.ToIndeterminateBooleanAnalyticString())
            .WithProperty("deposit", e => e.DepositFilterValue)
            .WithProperty("withdrawal", e => e.WithdrawalFilterValue)
            .WithProperty("copyEvents", e => e.CopyEventsFilterValue.ToIndeterminateBooleanAnalyticString())
            .WithProperty("investorAlerts", e => e.InvestorAlertsFilterValue)
            .WithProperty("providerAlerts", e => e.ProviderAlertsFilterValue)
            .WithProperty("pellaroEvents", e => e.PellaroEventsFilterValue.ToIndeterminateBooleanAnalyticString())
            .WithProperty("login", e => e.LoginFilterValue)
            .WithProperty("accountCreated", e => e.AccountCreatedFilterValue);

            // Uses the same blotterEventId and blotterEvent pair as the tap events registered
            // above.
            AddLoggedInEventFactory<BlotterEventShownAnalyticEvent>("blotterEventShown")
            .WithProperty("blotterEventId", e => e.ItemId)
            .WithProperty("blotterEvent", e => e.AnalyticItemType);
        }

        /// <summary>
        /// Tutorial events, each carrying the environment bundle. kycStatus and liveAccount are
        /// read from the event itself, not from a provider.
        /// </summary>
        private void AddTutorialHandlerFactories()
        {
            AddLoggedInEventFactory<TutorialShownEvent>("tutorialShown")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("method", e => e.Method)
            .WithProperty("kycStatus", e => e.KycStatus)
            .WithProperty("liveAccount", e => e.LiveAccount);

            AddLoggedInEventFactory<TutorialPostponedEvent>("tutorialPostponed")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<TutorialStepPassedEvent>("tutorialStepPassed")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("step", e => e.Step)
            .WithProperty("progress", e => e.Progress);

            AddLoggedInEventFactory<TutorialFinishedEvent>("tutorialFinished")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("tradeResult", e => e.TradeResult)
            .WithProperty("totalStepsInFlow", e => e.TotalStepsInFlow);

            AddLoggedInEventFactory<TutorialStartedEvent>("tutorialStarted")
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
            .WithProperty("kycStatus", e => e.KycStatus)
            .WithProperty("liveAccount", e => e.LiveAccount);
        }

        /// <summary>
        /// Copy-trading events. The first three carry only the logged-in bundles. Their event names
        /// repeat those of the blotter tap events but are registered under different types.
        /// </summary>
        private void AddCopyHandlerFactories()
        {
            AddLoggedInEventFactory<BecomeStrategyProviderOpenedEvent>("becomeStrategyProviderOpened");
            AddLoggedInEventFactory<GoToStrategyTapEvent>("goToStrategyTap");
            AddLoggedInEventFactory<GoToInvestmentTapEvent>("goToInvestmentTap");
            // The providerId, ROI, since, leverage, currency and strategyEnvironment prefix recurs
            // in most copy events. strategyEnvironment is "live", "demo" or null, as decided by
            // ToStrategyEnvironmentString.
            AddLoggedInEventFactory<StrategyPageOpenedEvent>("strategyPageOpened")
            .WithProperty("providerId", e => e.StrategyProviderId)
            .WithProperty("ROI", e => e.Roi)
            .WithProperty("since", e => e.CreationUtcTime)
            .WithProperty("leverage", e => e.Leverage)
            .WithProperty("currency", e => e.DepositCurrency)
            .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
            .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<StartCopyingOpenedEvent>("startCopyingOpened")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<StopCopyingOpenedEvent>("stopCopyingOpened")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // amount is converted from the follower currency to a USD string. If the exchanger
            // cannot convert, the property still appears with the value "unknown".
            AddLoggedInEventFactory<CopyingStartedEvent>("copyingStarted")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperty("amount", e => ExchangeToUsd(e.AmountInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // copyingStopped and copyingRestarted report equity converted to USD, where
            // copyingStarted reports the started amount.
            AddLoggedInEventFactory<CopyingStoppedEvent>("copyingStopped")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            AddLoggedInEventFactory<CopyingRestartedEvent>("copyingRestarted")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // Most values come from formatting extensions on the event. The fee ranges are built
            // by interpolation with the current culture, so a commission range of 0 to 5 is sent
            // as "from 0 to 5".
            AddLoggedInEventFactory<StrategiesFilterAppliedEvent>("strategiesFilterApplied")
                .WithProperty("strategiesFilterAccountType", e => e.GetFormattedAccountType())
                .WithProperty("strategiesFilterAge", e => e.GetFormattedAge())
                .WithProperty("strategiesFilterTime", e => e.GetFormattedRoiPeriod())
                .WithProperty("strategiesFilterROI", e => e.GetFormattedRoi())
                .WithProperty("strategiesFilterCopiers", e => e.GetFormattedFollowersAmount())
                .WithProperty("strategiesFilterCopyingCapital", e => e.GetFormattedFundsInManagement())
                .WithProperty("strategiesFilterVolumeFee", e => $"from {e.CommissionRateFrom} to {e.CommissionRateTo}")
                .WithProperty("strategiesFilterManagementFee", e => $"from {e.ManagementFeeFrom} to {e.ManagementFeeTo}")
                .WithProperty("strategiesFilterPerformanceFee", e => $"from {e.PerformanceFeeFrom} to {e.PerformanceFeeTo}");

            // Only providerId and strategyDeleted are required. The strategy details are optional.
            // equity is null when the nullable equity has no value, otherwise a USD string or
            // "unknown".
            AddLoggedInEventFactory<InvestmentStrategyOpenedEvent>("investmentStrategyOpened")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("strategyDeleted", e => e.StrategyDeleted)
                .WithOptionalProperty("ROI", e => e.Roi)
                .WithOptionalProperty("since", e => e.CreationUtcTime)
                .WithOptionalProperty("leverage", e => e.Leverage)
                .WithOptionalProperty("currency", e => e.DepositCurrency)
                .WithOptionalProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithOptionalProperty("equity", e => e.EquityInFollowerCurrency.HasValue ? ExchangeToUsd(e.EquityInFollowerCurrency.Value) : null)
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            
            AddLoggedInEventFactory<StrategyAddFundsEvent>("strategyAddFunds")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperty("method", e => e.Method)
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperty("addedAmount", e => ExchangeToUsd(e.AmountInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            
            // removedAmount is always converted and required. The remaining strategy details and
            // equity follow the same optional pattern as investmentStrategyOpened.
            AddLoggedInEventFactory<StrategyRemoveFundsEvent>("strategyRemoveFunds")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("strategyDeleted", e => e.StrategyDeleted)
                .WithProperty("method", e => e.Method)
                .WithProperty("removedAmount", e => ExchangeToUsd(e.AmountInFollowerCurrency))
                .WithOptionalProperty("ROI", e => e.Roi)
                .WithOptionalProperty("since", e => e.CreationUtcTime)
                .WithOptionalProperty("leverage", e => e.Leverage)
                .WithOptionalProperty("currency", e => e.DepositCurrency)
                .WithOptionalProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithOptionalProperty("equity", e => e.EquityInFollowerCurrency.HasValue ? ExchangeToUsd(e.EquityInFollowerCurrency.Value) : null)
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // equityStopLossValue is converted from the newly set value in the follower currency.
            AddLoggedInEventFactory<StrategyEquityStopLossSetEvent>("strategyEquityStopLossSet")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperty("method", e => e.Method)
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperty("equityStopLossValue", e => ExchangeToUsd(e.EquityStopLossValueInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // The removed variant converts the last stop-loss value that was in place instead of a
            // current one.
            AddLoggedInEventFactory<StrategyEquityStopLossRemovedEvent>("strategyEquityStopLossRemoved")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironmentString(e.IsLive))
                .WithProperty("method", e => e.Method)
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperty("equityStopLossValue", e => ExchangeToUsd(e.LastEquityStopLossValueInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
        }

        /// <summary>
        /// Converts a follower-currency amount to a USD string at handling time. A null exchanger
        /// or one whose CanExchange is false gives "unknown" for any amount. Otherwise the decimal
        /// result is formatted with ToString, which follows the current culture.
        /// </summary>
        private string ExchangeToUsd(decimal amount)
        {
            var exchanger = _depositToUsdExchangerProvider.Value;
            return exchanger != null && exchanger.CanExchange ? exchanger.Exchange(amount).ToString() : "unknown";
        }

        /// <summary>
        /// Called only for event types with no registered factory. It logs a warning naming the
        /// type and then passes the same message to the dev-fail service. The returned delegate
        /// builds a new DummyAnalyticEventHandler each time it is invoked.
        /// </summary>
        private Func<IAnalyticEventHandler> CreateDummyHandler(Type type)
        {
            var message = "Could not find handler for analytic event: " + type.Name;
            _logger.Warn(message);
            _devFailService.FailIfNeeded(message);
            return () => new DummyAnalyticEventHandler();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so each event type can be
        /// registered only once.
        /// </summary>
        private void AddFactory<TEvent>(Func<IAnalyticEventHandler> factory) where TEvent : IAnalyticEvent
        {
            _handlerFactories.Add(typeof(TEvent), factory);
        }

        /// <summary>
        /// Builds on the anonymous registration and adds the logged-in CID user bundle. Every
        /// logged-in event therefore starts with the common properties, then the user properties,
        /// then its own chain.
        /// </summary>
        private ISingleAnalyticEventHandlerConfigurableFactory<TEvent> AddLoggedInEventFactory<TEvent>(string eventName) where TEvent : IAnalyticEvent
        {
            return AddAnonymousEventFactory<TEvent>(eventName)
            .WithProperties(_loggedInCidUserPropertyProvider);
        }

        /// <summary>
        /// The stored delegate is the Create method of this configurable factory object. It is
        /// registered before the common properties and any caller-chained properties are applied to
        /// that same object. Common properties are always first in every chain.
        /// </summary>
        private ISingleAnalyticEventHandlerConfigurableFactory<TEvent> AddAnonymousEventFactory<TEvent>(string eventName) where TEvent : IAnalyticEvent
        {
            var configurableHandlerFactory = new SingleAnalyticEventHandlerConfigurableFactory<TEvent>(eventName);
            AddFactory<TEvent>(configurableHandlerFactory.Create);
            return configurableHandlerFactory
            .WithProperties(_commonPropertiesProvider);
        }

        /// <summary>
        /// Maps a nullable flag to a strategy environment: null gives null, true gives "live" and
        /// false gives "demo". It is internal and static, so it depends on no instance state.
        /// </summary>
        internal static string ToStrategyEnvironmentString(bool? isLive)
        {
            if (!isLive.HasValue)
                return null;

            return isLive.Value ? "live" : "demo";
        }

        #endregion

        #region Logger

        /// <summary>
        /// Static, so it exists before any instance is constructed. It is used only by
        /// CreateDummyHandler to warn about unregistered event types.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileAnalyticEventHandlersFactory));

        #endregion
        #region IDisposable Members

        /// <summary>
        /// Disposes the exchanger provider that the constructor created through the injected
        /// factory. The explicit cast requires that instance to implement IDisposable.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)_depositToUsdExchangerProvider).Dispose();
        }

        #endregion
    }
}
