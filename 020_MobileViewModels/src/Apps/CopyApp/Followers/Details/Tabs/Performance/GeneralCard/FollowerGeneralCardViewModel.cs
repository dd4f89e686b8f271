/*
 * Feeds a follower's general performance card: trader login, equity and equity stop loss as
 * formatted money, status, collateral flag, leverage, deposit currency, and all-time ROI with its
 * color. Follower-derived values are calculated fields that read the shared context's current
 * follower. Equity and ROI come from value sources built for that follower. Account-based values
 * follow an account provider, and its readiness decides which account is observed. When the
 * context swaps the follower, the value sources and the account provider are rebuilt. Dispose
 * releases every subscription and every owned object.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Container;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Colors;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Core.Framework.Extension.System;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowerGeneralCardViewModel))]
    public class FollowerGeneralCardViewModel : ViewModel, IFollowerGeneralCardViewModel
    {
        private readonly ICalculatedField<Color> _allTimeRoiColorField;
        private readonly ICalculatedField<decimal?> _allTimeRoiField;
        private readonly IBrokerSpecificColorsConfiguration _brokerSpecificColorsConfiguration;
        private readonly ICalculatedField<decimal?> _equityStopLossField;
        /// <summary>
        /// Not readonly, because it is replaced each time the context switches to another follower.
        /// </summary>
        private IFollowerAccountProvider _followerAccountProvider;
        private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;
        private readonly IFollowerAllTimeRoiValueSourceFactory _followerAllTimeRoiValueSourceFactory;
        private readonly IFollowerContext _followerContext;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly ICalculatedField<string> _followerStatusDescriptionField;
        private readonly ICalculatedField<FollowerStatus> _followerStatusField;
        private readonly ICalculatedField<bool> _isCollateralOverField;
        private readonly ICalculatedField<int?> _leverageField;
        private readonly IMoneyFormatter _moneyFormatter;

        private readonly ICalculatedField<long> _traderLoginField;
        /// <summary>
        /// Not readonly, because OnFollowerChanged rebuilds it for the new follower.
        /// </summary>
        private IThreadSafeValueSourceViewModel<decimal?> _equityValueSource;
        /// <summary>
        /// Null while the provider is not ready. Leverage, deposit currency and both money strings
        /// read it.
        /// </summary>
        private ICIdTraderAccount? _followerAccount;
        private IFollowerAllTimeRoiValueSource _followerAllTimeRoiValueSource;

        // ReSharper disable once SuggestBaseTypeForParameter
        public FollowerGeneralCardViewModel(IFollowerContext followerContext,
            IFollowerAllTimeRoiValueSourceFactory followerAllTimeRoiValueSourceFactory,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory,
            IBrokerSpecificColorsConfiguration brokerSpecificColorsConfiguration,
            IMoneyFormatter moneyFormatter)
        {
            _followerContext = followerContext;
            _followerAllTimeRoiValueSourceFactory = followerAllTimeRoiValueSourceFactory;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _brokerSpecificColorsConfiguration = brokerSpecificColorsConfiguration;
            _moneyFormatter = moneyFormatter;
            _followerAccountProviderFactory = followerAccountProviderFactory;
            _followerAccountProvider = followerAccountProviderFactory.Create(_followerContext.Follower);

            // The provider may not be ready yet, so the account is read only when IsReady is true.
            // Later readiness arrives through OnFollowerAccountProviderIsReadyChanged.
            if (_followerAccountProvider.IsReady)
            {
                _followerAccount = _followerAccountProvider.Account;
            }

            // Each calculated field is named after the property it backs and reads the context's
            // current follower through a lambda. A Refresh after a follower swap therefore picks
            // up the new instance.
            _traderLoginField =
                CalculatedFields.CreateCalculatedField(this, "TraderLogin", () => _followerContext.Follower.TraderLogin);
            _equityStopLossField =
                CalculatedFields.CreateCalculatedField(this, "EquityStopLoss",
                    () => _followerContext.Follower.EquityStopLossThreshold);

            _followerStatusField = CalculatedFields.CreateCalculatedField(this, "FollowerStatus",
                () => _followerContext.Follower
                    .FollowerStatus);
            _followerStatusDescriptionField = CalculatedFields.CreateCalculatedField(this, "FollowerStatusDescription",
                () => _followerContext.Follower
                    .CalculateCopyingStatusDescription());
            _isCollateralOverField =
                CalculatedFields.CreateCalculatedField(this, "IsCollateralOver",
                    () => _followerContext.Follower.IsCollateralOver);

            _leverageField = CalculatedFields.CreateCalculatedField(this, "Leverage", CalculateLeverage);

            // The thread-safe wrapper provides ValueSourceInvalidated, which is used below to
            // raise Equity changes.
            _equityValueSource = _followerEquityValueSourceFactory.Create(_followerContext.Follower)
                .ToThreadSafeViewModel();

            _followerAllTimeRoiValueSource = _followerAllTimeRoiValueSourceFactory.Create(_followerContext.Follower);
            // The lambda reads the field, not a captured source. After OnFollowerChanged replaces
            // the source, the same field reads the new one.
            _allTimeRoiField =
                CalculatedFields.CreateCalculatedField(this, "AllTimeRoi", () => _followerAllTimeRoiValueSource.Value);
            _allTimeRoiColorField = CalculatedFields.CreateCalculatedField(this, "AllTimeRoiColor", CalculateAllTimeRoiColor);
            _followerAllTimeRoiValueSource.Invalidated += OnFollowerAllTimeRoiValueInvalidated;
            _equityValueSource.ValueSourceInvalidated += OnEquityValueSourceInvalidated;
            _followerContext.FollowerChanged += OnFollowerChanged;
            _followerContext.FollowerOrStrategyUpdated += OnFollowerOrStrategyUpdated;

            _followerAccountProvider.IsReadyChanged += OnFollowerAccountProviderIsReadyChanged;

            // Subscribes only when the account was already available during construction.
            if (_followerAccount != null)
            {
                _followerAccount.Updated += OnFollowerAccountUpdated;
            }
        }

        public string? FollowerDepositCurrency => _followerAccount?.DepositCurrency;
        public decimal? Leverage => _leverageField.Value;
        public decimal? AllTimeRoi => _allTimeRoiField.Value;

        public Color AllTimeRoiColor => _allTimeRoiColorField.Value;

        public string Equity => FormatMoney(_equityValueSource.Value);
        public long TraderLogin => _traderLoginField.Value;

        public string EquityStopLoss => FormatMoney(_equityStopLossField.Value);
        public FollowerStatus FollowerStatus => _followerStatusField.Value;
        public bool IsCollateralOver => _isCollateralOverField.Value;
        public string FollowerStatusDescription => _followerStatusDescriptionField.Value;

        /// <summary>
        /// Leverage and deposit currency both come from the account, so any account update
        /// refreshes both.
        /// </summary>
        private void OnFollowerAccountUpdated()
        {
            _leverageField.Refresh();
            RaisePropertyChanged(nameof(FollowerDepositCurrency));
        }

        private void OnEquityValueSourceInvalidated() => RaisePropertyChanged(nameof(Equity));

        /// <summary>
        /// The color depends on the same ROI value, so the two are refreshed together.
        /// </summary>
        private void OnFollowerAllTimeRoiValueInvalidated()
        {
            _allTimeRoiField.Refresh();
            _allTimeRoiColorField.Refresh();
        }

        /// <summary>
        /// Worked cases: null or 0 gives black, 3.5 gives the positive accent, and -2 gives the
        /// negative accent.
        /// </summary>
        private Color CalculateAllTimeRoiColor()
        {
            return _followerAllTimeRoiValueSource.Value is null or 0
                ? ColorsProvider.Black
                : _followerAllTimeRoiValueSource.Value > 0
                    ? _brokerSpecificColorsConfiguration.PositiveAccent
                    : _brokerSpecificColorsConfiguration.NegativeAccent;
        }

        /// <summary>
        /// Refreshes only the fields that read follower or strategy state. Trader login, leverage
        /// and ROI are left alone here.
        /// </summary>
        private void OnFollowerOrStrategyUpdated()
        {
            _equityStopLossField.Refresh();
            _followerStatusField.Refresh();
            _isCollateralOverField.Refresh();
            _followerStatusDescriptionField.Refresh();
        }

        /// <summary>
        /// Moves the Updated subscription from the previous account to the current one, or drops it
        /// when the provider is not ready. This keeps at most one account observed.
        /// </summary>
        private void OnFollowerAccountProviderIsReadyChanged()
        {
            if (_followerAccount != null)
            {
                _followerAccount.Updated -= OnFollowerAccountUpdated;
            }

            _followerAccount = _followerAccountProvider.IsReady ? _followerAccountProvider.Account : null;
            if (_followerAccount != null)
            {
                _followerAccount.Updated += OnFollowerAccountUpdated;
            }

            OnFollowerAccountUpdated();
            // The money strings take the account's digits, so they change with the account.
            RaisePropertyChanged(nameof(Equity));
            RaisePropertyChanged(nameof(EquityStopLoss));
        }

        /// <summary>
        /// Null whenever no account is ready, which makes Leverage null as well.
        /// </summary>
        private int? CalculateLeverage() => _followerAccount?.Leverage;

        /// <summary>
        /// Example: with 2 deposit digits, 1234.5 is formatted with precision 2. Without an account
        /// or a value, the result is an empty string.
        /// </summary>
        private string FormatMoney(decimal? value) =>
            _followerAccount is null || !value.HasValue
                ? string.Empty
                : _moneyFormatter.FormatWithPrecision(value.Value, _followerAccount.DepositCurrencyDigits);

        /// <summary>
        /// The follower-bound value sources and the account provider are rebuilt for the new
        /// follower and every follower-derived field is refreshed, including the account-based ones.
        /// </summary>
        private void OnFollowerChanged()
        {
            // The old sources are released and unhooked before new ones are created from the
            // context's current follower.
            _followerAllTimeRoiValueSource.Dispose();
            _followerAllTimeRoiValueSource.Invalidated -= OnFollowerAllTimeRoiValueInvalidated;
            _equityValueSource.ValueSourceInvalidated -= OnEquityValueSourceInvalidated;
            _equityValueSource.Dispose();

            _followerAllTimeRoiValueSource = _followerAllTimeRoiValueSourceFactory.Create(_followerContext.Follower);
            _equityValueSource = _followerEquityValueSourceFactory.Create(_followerContext.Follower)
                .ToThreadSafeViewModel();
            _followerAllTimeRoiValueSource.Invalidated += OnFollowerAllTimeRoiValueInvalidated;
            _equityValueSource.ValueSourceInvalidated += OnEquityValueSourceInvalidated;

            // The follower itself changed, so every follower-derived field is refreshed, trader
            // login included.
            _traderLoginField.Refresh();
            _equityStopLossField.Refresh();
            _followerStatusField.Refresh();
            _isCollateralOverField.Refresh();
            _followerStatusDescriptionField.Refresh();

            _allTimeRoiField.Refresh();
            _allTimeRoiColorField.Refresh();

            // The account provider is created for one follower, so it is replaced. The handler is
            // detached first so the old provider's event no longer reaches this view model.
            _followerAccountProvider.IsReadyChanged -= OnFollowerAccountProviderIsReadyChanged;
            _followerAccountProvider.Dispose();
            _followerAccountProvider = _followerAccountProviderFactory.Create(_followerContext.Follower);
            _followerAccountProvider.IsReadyChanged += OnFollowerAccountProviderIsReadyChanged;
            // Called directly so the new provider's current readiness applies at once, which
            // rebinds the account and raises the account-based properties.
            OnFollowerAccountProviderIsReadyChanged();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Unsubscribes everything before disposing the owned sources and provider. The
            // follower context is not created here, so it is only unsubscribed.
            _followerAllTimeRoiValueSource.Invalidated -= OnFollowerAllTimeRoiValueInvalidated;
            _equityValueSource.ValueSourceInvalidated -= OnEquityValueSourceInvalidated;
            _followerContext.FollowerChanged -= OnFollowerChanged;
            _followerContext.FollowerOrStrategyUpdated -= OnFollowerOrStrategyUpdated;
            _followerAccountProvider.IsReadyChanged -= OnFollowerAccountProviderIsReadyChanged;
            if (_followerAccount != null)
            {
                _followerAccount.Updated -= OnFollowerAccountUpdated;
            }

            _followerAllTimeRoiValueSource.Dispose();
            _followerAccountProvider.Dispose();
            _equityValueSource.Dispose();
        }
    }
}
