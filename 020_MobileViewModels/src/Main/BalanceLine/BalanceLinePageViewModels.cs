/*
 * Three page view models turn account and market data into display text for the balance line. Each
 * one wraps its values in calculated fields built from lambdas. Each constructor subscribes to
 * change events from the account, readiness, deposit-asset, culture and clock services, and each
 * handler refreshes only the fields that depend on that source. Dispose detaches the same
 * handlers. Money text stays empty until both the system and the deposit asset report ready, and
 * the two profit-sign fields give ProfitSign.Zero until the system is ready.
 */
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Time;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Common.Domain.Application.Ready;
using Common.Domain.Listeners;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Common.ViewModels.Formatting;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Common.ViewModels.MarketSessions;

namespace Mobile.ViewModels.Main.BalanceLine
{
    /// <summary>
    /// The balance follows the trading account's UpdatedEvent through OnUpdated. Equity, gross and
    /// net profit and their two signs follow the calculated-info provider. A readiness change or
    /// the deposit asset's Ready event refreshes all six fields.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBalancePageViewModel))]
    public class BalancePageViewModel : ViewModel, IBalancePageViewModel, IUpdatedEventListener
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ICalculatedField<string> _balance;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly ICalculatedField<string> _equity;
        private readonly ICalculatedField<string> _grossProfit;
        /// <summary>
        /// The sign fields hold the sign category of the raw decimal rather than formatted text, so
        /// they depend on system readiness alone and never on the deposit asset.
        /// </summary>
        private readonly ICalculatedField<ProfitSign> _grossProfitSign;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _netProfit;
        private readonly ICalculatedField<ProfitSign> _netProfitSign;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public BalancePageViewModel(IDepositAssetProvider depositAssetProvider, ISystemReadyMonitor systemReadyMonitor, IMoneyFormatter moneyFormatter,
                                    ITradingAccountInfo tradingAccountInfo,
                                    IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
                                    ICurrentCultureService currentCultureService)
        {
            ThreadAssert.IsMain();
            _depositAssetProvider = depositAssetProvider;
            _systemReadyMonitor = systemReadyMonitor;
            _moneyFormatter = moneyFormatter;
            _tradingAccountInfo = tradingAccountInfo;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _currentCultureService = currentCultureService;
            // The lambdas read the services stored above when they are evaluated, so those
            // assignments must come first in case a field is evaluated while it is being created.
            // Formatting needs DepositAsset's display name and digits, which is why the text stays
            // empty until both monitors are ready.
            _balance = CalculatedFields.CreateCalculatedField(this, "Balance", () => IsReadyForCalculateDepositRelatedValue()
                                                                                         ? FormatAsMoneyWithPrefix(_tradingAccountInfo.Balance)
                                                                                         : "");
            _equity = CalculatedFields.CreateCalculatedField(this, "Equity", () => IsReadyForCalculateDepositRelatedValue()
                                                                                       ? FormatAsMoneyWithPrefix(
                                                                                           _accountCalculatedInfoProvider.Equity)
                                                                                       : "");
            _grossProfit = CalculatedFields.CreateCalculatedField(this, "GrossProfit", () => IsReadyForCalculateDepositRelatedValue()
                                                                                                 ? FormatAsMoneyWithPrefix(_accountCalculatedInfoProvider.GrossProfit)
                                                                                                 : "");
            // The sign comes from the unformatted GrossProfit value, so only system readiness is
            // checked. Before the system is ready the result is ProfitSign.Zero, not an empty
            // value.
            _grossProfitSign = CalculatedFields.CreateCalculatedField(this, "GrossProfitSign", () => _systemReadyMonitor.IsReady
                                                                                                         ? _accountCalculatedInfoProvider.GrossProfit.ToProfitSign()
                                                                                                         : ProfitSign.Zero);
            _netProfit = CalculatedFields.CreateCalculatedField(this, "NetProfit", () => IsReadyForCalculateDepositRelatedValue()
                                                                                             ? FormatAsMoneyWithPrefix(_accountCalculatedInfoProvider.NetProfit)
                                                                                             : "");
            _netProfitSign = CalculatedFields.CreateCalculatedField(this, "NetProfitSign", () => _systemReadyMonitor.IsReady
                                                                                                     ? _accountCalculatedInfoProvider.NetProfit.ToProfitSign()
                                                                                                     : ProfitSign.Zero);
            // Subscriptions are made after every field is assigned, so any handler call finds all
            // fields present. The account's UpdatedEvent drives only the balance. The readiness
            // change and the deposit asset's Ready event share one handler that refreshes
            // everything.
            _tradingAccountInfo.UpdatedEvent.AddListener(this, true);
            _systemReadyMonitor.IsReadyChanged += RefrashBalanceAndCalculatedProperties;
            _accountCalculatedInfoProvider.Updated += OnAccountCalculatedInfoProviderUpdated;
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
            _depositAssetProvider.Ready += RefrashBalanceAndCalculatedProperties;
        }

        public string Balance => _balance.Value;
        public string Equity => _equity.Value;
        public string GrossProfit => _grossProfit.Value;
        public ProfitSign GrossProfitSign => _grossProfitSign.Value;
        public string NetProfit => _netProfit.Value;
        public ProfitSign NetProfitSign => _netProfitSign.Value;
        /// <summary>
        /// This property stores nothing that the class reads. A culture change reaches the view
        /// only as a PropertyChanged for this name.
        /// </summary>
        public int CurrentCulture { get; set; }

        /// <summary>
        /// This is the listener callback registered on the account's UpdatedEvent. It refreshes
        /// only the balance, because equity and profits come from the calculated-info provider and
        /// are refreshed by its Updated event.
        /// </summary>
        public void OnUpdated()
        {
            RefreshBalance();
        }

        /// <summary>
        /// Reads DepositAsset on every call, so the lambdas call it only after
        /// IsReadyForCalculateDepositRelatedValue returns true.
        /// </summary>
        private string FormatAsMoneyWithPrefix(decimal balance)
        {
            return _moneyFormatter.FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(balance, _depositAssetProvider.DepositAsset.DisplayName, _depositAssetProvider.DepositAsset.Info.Digits);
        }

        /// <summary>
        /// Both monitors must be ready. For example, a ready system whose deposit asset is still
        /// loading gives false, and every money field then shows an empty string.
        /// </summary>
        private bool IsReadyForCalculateDepositRelatedValue()
        {
            return _systemReadyMonitor.IsReady && _depositAssetProvider.IsReady;
        }

        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(nameof(CurrentCulture));
        }

        /// <summary>
        /// Either event can switch fields between empty and formatted text, so the balance and all
        /// five provider-based fields are refreshed together.
        /// </summary>
        private void RefrashBalanceAndCalculatedProperties()
        {
            RefreshBalance();
            RefreshCalculatedProperties();
        }

        private void RefreshBalance()
        {
            _balance.Refresh();
        }

        private void OnAccountCalculatedInfoProviderUpdated()
        {
            RefreshCalculatedProperties();
        }

        /// <summary>
        /// The balance is left out here because its value comes from the trading account, not from
        /// the calculated-info provider.
        /// </summary>
        private void RefreshCalculatedProperties()
        {
            _equity.Refresh();
            _grossProfit.Refresh();
            _grossProfitSign.Refresh();
            _netProfit.Refresh();
            _netProfitSign.Refresh();
        }

        /// <summary>
        /// Removes each handler and listener added in the constructor. Without this, the services
        /// would keep holding delegates to this view model and keep refreshing its fields.
        /// </summary>
        public void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
            _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
            _systemReadyMonitor.IsReadyChanged -= RefrashBalanceAndCalculatedProperties;
            _accountCalculatedInfoProvider.Updated -= OnAccountCalculatedInfoProviderUpdated;
            _depositAssetProvider.Ready -= RefrashBalanceAndCalculatedProperties;
        }
    }

    /// <summary>
    /// The stop-out level follows the trading account's UpdatedEvent. Free margin, margin used and
    /// margin level follow the calculated-info provider. A readiness change or the deposit asset's
    /// Ready event refreshes all four fields, and the constructor refreshes all four once after
    /// subscribing.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IFreeMarginPageViewModel))]
    public class FreeMarginPageViewModel : ViewModel, IFreeMarginPageViewModel, IUpdatedEventListener
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly ICalculatedField<string> _freeMarginField;
        private readonly ICalculatedField<string> _marginLevelField;
        private readonly ICalculatedField<string> _marginStopoutLevelField;
        private readonly ICalculatedField<string> _marginUsedField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public FreeMarginPageViewModel(IDepositAssetProvider depositAssetProvider, ITradingAccountInfo tradingAccountInfo, ISystemReadyMonitor systemReadyMonitor,
                                       IAccountCalculatedInfoProvider accountCalculatedInfoProvider, IMoneyFormatter moneyFormatter, ICurrentCultureService currentCultureService)
        {
            ThreadAssert.IsMain();
            _depositAssetProvider = depositAssetProvider;
            _tradingAccountInfo = tradingAccountInfo;
            _systemReadyMonitor = systemReadyMonitor;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _moneyFormatter = moneyFormatter;
            _currentCultureService = currentCultureService;
            // The standard n format adds group separators and the culture's default decimals, so a
            // level of 50 becomes "50.00%" under an English culture. No currency is shown, so only
            // system readiness is checked.
            _marginStopoutLevelField = CalculatedFields.CreateCalculatedField(this, "MarginStopoutLevel",
                                                                              () => _systemReadyMonitor.IsReady
                                                                                        ? $"{_tradingAccountInfo.MarginStopoutLevel:n}%"
                                                                                        : "");
            // Free margin and margin used are money amounts in the deposit currency. Like the
            // balance page, they stay empty until both the system and the deposit asset are ready.
            _freeMarginField = CalculatedFields.CreateCalculatedField(this, "FreeMargin", () => _systemReadyMonitor.IsReady && _depositAssetProvider.IsReady
                                                                                                    ? FormatAsMoneyWithPrefix(_accountCalculatedInfoProvider.FreeMargin)
                                                                                                    : "");
            _marginUsedField = CalculatedFields.CreateCalculatedField(this, "MarginUsed", () => _systemReadyMonitor.IsReady && _depositAssetProvider.IsReady
                                                                                                    ? FormatAsMoneyWithPrefix(_accountCalculatedInfoProvider.MarginUsed)
                                                                                                    : "");
            // Margin level uses a named method rather than a lambda because it has three outcomes
            // instead of two.
            _marginLevelField = CalculatedFields.CreateCalculatedField(this, "MarginLevel", CalculateMarginLevel);
            _tradingAccountInfo.UpdatedEvent.AddListener(this, true);
            _systemReadyMonitor.IsReadyChanged += SystemReadyMonitorOnIsReadyChanged;
            _accountCalculatedInfoProvider.Updated += OnAccountCalculatedInfoProviderUpdated;
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
            _depositAssetProvider.Ready += UpdateProperties;
            // This explicit refresh brings the fields up to date for readiness states that were
            // reached before the handlers above were attached, since no event would report them.
            UpdateProperties();
        }

        public int CurrentCulture { get; set; }
        public string MarginStopoutLevel => _marginStopoutLevelField.Value;
        public string FreeMargin => _freeMarginField.Value;
        public string MarginUsed => _marginUsedField.Value;
        public string MarginLevel => _marginLevelField.Value;

        /// <summary>
        /// ITradingAccountInfo feeds only the stop-out field in this class, so only that field is
        /// refreshed on an account update.
        /// </summary>
        public void OnUpdated()
        {
            RefreshMarginStopoutLevel();
        }

        private string FormatAsMoneyWithPrefix(decimal margin)
        {
            return _moneyFormatter.FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(margin, _depositAssetProvider.DepositAsset.DisplayName, _depositAssetProvider.DepositAsset.Info.Digits);
        }

        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(nameof(CurrentCulture));
        }

        private void UpdateProperties()
        {
            RefreshMarginStopoutLevel();
            UpdateCalculatedProperties();
        }

        private void UpdateCalculatedProperties()
        {
            _freeMarginField.Refresh();
            _marginUsedField.Refresh();
            _marginLevelField.Refresh();
        }

        private void RefreshMarginStopoutLevel()
        {
            _marginStopoutLevelField.Refresh();
        }

        /// <summary>
        /// Returns an empty string while the system is not ready, the localized NA text when the
        /// provider has no margin level, and otherwise the percentage. For example, 1234.5 gives
        /// "1,234.50%" under an English culture. The deposit asset is not checked because no
        /// currency is shown.
        /// </summary>
        private string CalculateMarginLevel()
        {
            if (_systemReadyMonitor.IsReady == false)
            {
                return "";
            }

            if (_accountCalculatedInfoProvider.MarginLevel.HasValue == false)
            {
                return MobileStrings.NA;
            }

            // Interpolating a nullable formats its underlying value. The HasValue check above
            // keeps a null level from producing a bare "%".
            return $"{_accountCalculatedInfoProvider.MarginLevel:n}%";
        }

        private void SystemReadyMonitorOnIsReadyChanged()
        {
            UpdateProperties();
        }

        private void OnAccountCalculatedInfoProviderUpdated()
        {
            UpdateCalculatedProperties();
        }

        public void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
            _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
            _systemReadyMonitor.IsReadyChanged -= SystemReadyMonitorOnIsReadyChanged;
            _accountCalculatedInfoProvider.Updated -= OnAccountCalculatedInfoProviderUpdated;
            _depositAssetProvider.Ready -= UpdateProperties;
        }
    }

    /// <summary>
    /// Shows the current market session name with its prefix, or a countdown to the next session
    /// while the market is inactive, together with the user's clock. SecondPassed and time-offset
    /// changes refresh only the clock. Market session and state changes refresh the session text
    /// and prefix. A readiness change refreshes both.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ITradingSessionsPageViewModel))]
    public class TradingSessionsPageViewModel : ViewModel, ITradingSessionsPageViewModel
    {
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMarketSessionInfoService _marketSessionInfoService;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly ICalculatedField<string> _time;
        private readonly IObsoleteUserTimeService _timeService;
        private readonly ICalculatedField<string> _tradingSessions;
        private readonly ICalculatedField<string> _tradingSessionsPrefix;

        public TradingSessionsPageViewModel(
            IActiveStateClockService activeStateClockService,
            ICurrentCultureService currentCultureService,
            IMarketSessionInfoService marketSessionInfoService,
            ISystemReadyMonitor systemReadyMonitor,
            IObsoleteUserTimeService timeService)
        {
            _activeStateClockService = activeStateClockService;
            _currentCultureService = currentCultureService;
            _marketSessionInfoService = marketSessionInfoService;
            _systemReadyMonitor = systemReadyMonitor;
            _timeService = timeService;

            // nameof ties each field's name to the property that reads it, so renaming a property
            // keeps the two matching.
            _tradingSessions = CalculatedFields.CreateCalculatedField(this, nameof(TradingSessions), CalculateTradingSessions);
            _tradingSessionsPrefix = CalculatedFields.CreateCalculatedField(this, nameof(TradingSessionsPrefix), CalculateTradingSessionsPrefix);
            _time = CalculatedFields.CreateCalculatedField(this, nameof(Time), CalculateTime);

            // Dispose removes these subscriptions.
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
            _timeService.TimeOffsetChanged += OnTimeOffsetChanged;
            _activeStateClockService.SecondPassed += OnSecondPassed;
            _marketSessionInfoService.MarketSessionChanged += InitializeMarketSessionInfo;
            _marketSessionInfoService.StateChanged += OnMarketStateChanged;
            _systemReadyMonitor.IsReadyChanged += SystemReadyMonitorOnIsReadyChanged;
        }

        /// <summary>
        /// Like the session text, the prefix already shown is kept while the system is not ready.
        /// </summary>
        private string CalculateTradingSessionsPrefix()
        {
            if (_systemReadyMonitor.IsReady == false)
            {
                // _tradingSessionsPrefix is unassigned until its own CreateCalculatedField call
                // returns. If the method runs before then, the ?. and ?? give an empty string.
                return _tradingSessionsPrefix?.Value ?? "";
            }

            return _marketSessionInfoService.GetCurrentMarketSessionPrefix();
        }

        /// <summary>
        /// The user's clock, refreshed every second.
        /// </summary>
        private string CalculateTime()
        {
            // HH gives a zero-padded 24-hour clock, for example 14:03:09. In a custom format the
            // colons are replaced by the current culture's time separator.
            return _timeService.UserNow.ToString("HH:mm:ss");
        }

        public string TradingSessionsPrefix => _tradingSessionsPrefix.Value;
        public string Time => _time.Value;
        public int CurrentCulture { get; set; }
        public string TradingSessions => _tradingSessions.Value;

        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(nameof(CurrentCulture));
        }

        private void UpdateProperties()
        {
            UpdateTradingSessions();
            UpdateTime();
        }

        private void UpdateTradingSessions()
        {
            _tradingSessions.Refresh();
            _tradingSessionsPrefix.Refresh();
        }

        private void UpdateTime()
        {
            _time.Refresh();
        }

        private string CalculateTradingSessions()
        {
            // The ?. covers an evaluation that runs while _tradingSessions is still being created
            // and has no value yet.
            var previousTradingSessions = _tradingSessions?.Value;
            // While the system is not ready, text already on screen is kept rather than blanked.
            // The result becomes empty only when nothing has been shown yet.
            if (previousTradingSessions.HasChars() && _systemReadyMonitor.IsReady == false)
            {
                return previousTradingSessions;
            }

            if (_systemReadyMonitor.IsReady == false)
            {
                return "";
            }

            // An active market shows the session name. Otherwise the text is a countdown built
            // from MarketStartsIn.
            if (_marketSessionInfoService.IsMarketActive)
            {
                return _marketSessionInfoService.GetCurrentMarketSessionName();
            }

            // Hours come from TotalHours, so they can go past 23, while Minutes and Seconds are
            // padded to two digits. For example, a wait of 1 day 2 h 5 min 7 s gives 26, "05" and
            // "07".
            return string.Format(MobileStrings.InactiveStartsIn_0_1_2, $"{_marketSessionInfoService.MarketStartsIn.TotalHours.TruncateToInt()}",
                                 $"{_marketSessionInfoService.MarketStartsIn.Minutes:00}", $"{_marketSessionInfoService.MarketStartsIn.Seconds:00}");
        }

        /// <summary>
        /// Readiness changes affect both the session text and the clock, so both are refreshed.
        /// </summary>
        private void SystemReadyMonitorOnIsReadyChanged()
        {
            UpdateProperties();
        }

        private void OnMarketStateChanged()
        {
            UpdateTradingSessions();
        }

        /// <summary>
        /// A market session change refreshes the session name and its prefix. The clock is left
        /// alone.
        /// </summary>
        private void InitializeMarketSessionInfo()
        {
            UpdateTradingSessions();
        }

        private void OnTimeOffsetChanged()
        {
            UpdateTime();
        }

        private void OnSecondPassed()
        {
            UpdateTime();
        }

        /// <summary>
        /// Removes all six subscriptions added in the constructor.
        /// </summary>
        public void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
            _timeService.TimeOffsetChanged -= OnTimeOffsetChanged;
            _activeStateClockService.SecondPassed -= OnSecondPassed;
            _marketSessionInfoService.MarketSessionChanged -= InitializeMarketSessionInfo;
            _marketSessionInfoService.StateChanged -= OnMarketStateChanged;
            _systemReadyMonitor.IsReadyChanged -= SystemReadyMonitorOnIsReadyChanged;
        }
    }
}
