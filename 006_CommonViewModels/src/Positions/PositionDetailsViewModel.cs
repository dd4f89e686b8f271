/*
 * Presents one position as bindable properties: profits, prices, stop-loss and take-profit
 * distances, swap, quantity and commissions. Three position events drive it. Updated rebuilds
 * everything, Recalculated refreshes only profits and distances, and ProfitChanged is forwarded
 * without reading anything. Distances come from per-price value sources that are recreated on each
 * full update, and their invalidation refreshes only the two distance properties. The object owns
 * two commission view models and up to two distance sources, and Dispose releases all of them
 * along with its event subscriptions.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Equality;
using Common.Domain.Extensions;
using Common.Domain.Legacy;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.NotifyPropertyChanged;
using Common.ViewModels.ValueSources.Orders;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Positions
{
    [Export(InstanceKind.PerDependency, typeof(IPositionDetailsViewModel))]
    public class PositionDetailsViewModel : NotificationObject, IPositionDetailsViewModel
    {
        /// <summary>
        /// Built with multiplier 1, and it receives the whole position on every full update.
        /// </summary>
        private readonly IPositionCommissionsViewModel _commissionsViewModel;

        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;

        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IPosition _position;
        private readonly IUserTimeService _timeService;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        /// <summary>
        /// Built with multiplier 2 and exposed through UnrealizedCommissionsViewModel. The
        /// multiplier-1 instance is not returned by any member here.
        /// </summary>
        private readonly IPositionCommissionsViewModel _unrealizedCommissionsViewModel;
        private decimal? _distanceInPipsForStopLoss;
        private decimal? _distanceInPipsForTakeProfit;
        private Quote? _entryPrice;
        private decimal? _grossProfit;
        private bool _guaranteedStopLoss;
        private DateTime _lastUpdateDateTime;
        private decimal? _netProfit;
        private bool _showStopLossTakeProfitHint;
        private decimal? _stake;
        private Quote? _stopLoss;
        /// <summary>
        /// Null when the position has no stop loss. Otherwise this object owns it and disposes it
        /// before replacing it or in Dispose.
        /// </summary>
        private IValueSourcePerDependency<decimal?> _stopLossDistanceValueSource;
        private Quote? _takeProfit;
        private IValueSourcePerDependency<decimal?> _takeProfitDistanceValueSource;
        private TradeCommand _tradeCommandType;
        private TradeSide _tradeSide;
        private decimal _volume;
        private string _comment = string.Empty;
        private string _label = string.Empty;
        private string _quantityString = string.Empty;
        private string _swapString = string.Empty;

        public PositionDetailsViewModel(IPosition position,
                                        IUserTimeService timeService,
                                        IMoneyFormatter moneyFormatter,
                                        IPositionCommissionsViewModelsFactory commissionsViewModelsFactory,
                                        IOrderValuesFactory orderValuesFactory,
                                        IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                        ITradingAccountInfo tradingAccountInfo)
        {
            _position = position;
            _timeService = timeService;
            _moneyFormatter = moneyFormatter;
            _orderValuesFactory = orderValuesFactory;
            _tradingAccountInfo = tradingAccountInfo;
            _commissionsViewModel = commissionsViewModelsFactory.CreateCommissionsViewModel();
            _unrealizedCommissionsViewModel = commissionsViewModelsFactory.CreateUnrealizedCommissionsViewModel();
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            // Symbol must be set before UpdateProperties, which reads its DigitsInfo for the
            // prices and passes it to the distance sources.
            Symbol = position.Symbol;
            SymbolName = Symbol.Name;
            _position.Updated += OnPositionUpdated;
            _position.Recalculated += OnPositionRecalculated;
            _position.ProfitChanged += OnPositionProfitChanged;
            _timeService.TimeOffsetChanged += InvalidateDateTimes;
            // The initial fill, which raises Recalculated but not Updated.
            UpdateProperties();
        }

        public string SymbolName { get; }

        public bool ShowStopLossTakeProfitHint
        {
            get { return _showStopLossTakeProfitHint; }
            private set
            {
                if (_showStopLossTakeProfitHint == value)
                {
                    return;
                }
                _showStopLossTakeProfitHint = value;
                RaisePropertyChanged(() => ShowStopLossTakeProfitHint);
            }
        }

        public decimal? GrossProfit
        {
            get { return _grossProfit; }
            private set
            {
                if (_grossProfit == value)
                {
                    return;
                }
                _grossProfit = value;
                RaisePropertyChanged(() => GrossProfit);
                // GrossProfitString is computed on read, so its change is announced here together
                // with the number.
                RaisePropertyChanged(() => GrossProfitString);
            }
        }

        public decimal? NetProfit
        {
            get { return _netProfit; }
            private set
            {
                if (_netProfit == value)
                {
                    return;
                }
                _netProfit = value;
                RaisePropertyChanged(() => NetProfit);
                RaisePropertyChanged(() => NetProfitString);
            }
        }

        public TradeCommand TradeCommandType
        {
            get { return _tradeCommandType; }
            private set
            {
                if (_tradeCommandType == value)
                {
                    return;
                }
                _tradeCommandType = value;
                RaisePropertyChanged(() => TradeCommandType);
            }
        }

        public string Channel => _position.Channel;

        /// <summary>
        /// Forwarded from the position's ProfitChanged without reading any values.
        /// </summary>
        public event Action ProfitChanged;

        public event Action Updated;

        public event Action Recalculated;

        public long PositionId => _position.Id;

        public decimal? Stake
        {
            get { return _stake; }
            private set
            {
                if (_stake == value)
                {
                    return;
                }
                _stake = value;
                RaisePropertyChanged(() => Stake);
            }
        }

        public string SwapString
        {
            get { return _swapString; }
            private set
            {
                if (_swapString == value)
                {
                    return;
                }
                _swapString = value;
                RaisePropertyChanged(() => SwapString);
            }
        }

        public ICommissionsViewModel UnrealizedCommissionsViewModel => _unrealizedCommissionsViewModel;

        /// <summary>
        /// Computed on each read. It is NA when the position is closed or the profit is null.
        /// </summary>
        public string GrossProfitString => FormatMoney(GrossProfit);

        public string NetProfitString => FormatMoney(NetProfit);

        public TradeSide TradeSide
        {
            get { return _tradeSide; }
            private set
            {
                if (_tradeSide == value)
                {
                    return;
                }
                _tradeSide = value;
                RaisePropertyChanged(() => TradeSide);
            }
        }

        public string QuantityString
        {
            get { return _quantityString; }
            private set
            {
                if (_quantityString == value)
                {
                    return;
                }
                _quantityString = value;
                RaisePropertyChanged(() => QuantityString);
            }
        }

        public ISymbol Symbol { get; }

        public decimal Volume
        {
            get { return _volume; }
            private set
            {
                if (_volume == value)
                {
                    return;
                }
                _volume = value;
                RaisePropertyChanged(() => Volume);
            }
        }

        /// <summary>
        /// Converted on each read, so InvalidateDateTimes only has to announce the change.
        /// </summary>
        public DateTime OpenDateTime => _timeService.UtcToUserTime(_position.OpenTime);

        public DateTime LastUpdateDateTime
        {
            get { return _lastUpdateDateTime; }
            private set
            {
                if (_lastUpdateDateTime == value)
                {
                    return;
                }
                _lastUpdateDateTime = value;
                RaisePropertyChanged(() => LastUpdateDateTime);
            }
        }

        public bool GuaranteedStopLoss
        {
            get { return _guaranteedStopLoss; }
            private set
            {
                if (_guaranteedStopLoss == value)
                {
                    return;
                }
                _guaranteedStopLoss = value;
                RaisePropertyChanged(() => GuaranteedStopLoss);
            }
        }

        public Quote? EntryPrice
        {
            get { return _entryPrice; }
            // Assigns without comparing or raising PropertyChanged. The three price properties
            // change only inside UpdateProperties, after which OnPositionUpdated raises Updated.
            private set { _entryPrice = value; }
        }

        public Quote? TakeProfit
        {
            get { return _takeProfit; }
            private set { _takeProfit = value; }
        }

        public Quote? StopLoss
        {
            get { return _stopLoss; }
            private set { _stopLoss = value; }
        }

        public string Label
        {
            get { return _label; }
            private set
            {
                if (_label == value)
                {
                    return;
                }
                _label = value;
                RaisePropertyChanged(() => Label);
            }
        }

        public PositionStatus Status => _position.Status;

        public string Comment
        {
            get { return _comment; }
            private set
            {
                if (_comment == value)
                {
                    return;
                }
                _comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public decimal? DistanceInPipsForTakeProfit
        {
            get { return _distanceInPipsForTakeProfit; }
            private set
            {
                if (_distanceInPipsForTakeProfit == value)
                {
                    return;
                }
                _distanceInPipsForTakeProfit = value;
                RaisePropertyChanged(() => DistanceInPipsForTakeProfit);
            }
        }

        public decimal? DistanceInPipsForStopLoss
        {
            get { return _distanceInPipsForStopLoss; }
            private set
            {
                if (_distanceInPipsForStopLoss == value)
                {
                    return;
                }
                _distanceInPipsForStopLoss = value;
                RaisePropertyChanged(() => DistanceInPipsForStopLoss);
            }
        }

        private void ReCreateStopLossDistanceInPipsValueSource()
        {
            // Detaches and disposes the previous source first, so an outdated price no longer
            // invalidates this object. When the stop loss is removed, the field stays null and the
            // distance reads null.
            DisposeDistanceValueSource(ref _stopLossDistanceValueSource);

            if (!StopLoss.HasValue)
            {
                return;
            }
            // Uses the inverted trade side and the position's own trigger method. The outer Value
            // unwraps the nullable Quote, and the inner Value is the number passed on.
            _stopLossDistanceValueSource = _orderValuesFactory.CreateCurrentDistanceValue(_tradingAccountInfo, Symbol, TradeSide.Invert(), StopLoss.Value.Value, _position.StopLossTriggerMethod);
            _stopLossDistanceValueSource.Invalidated += OnDistanceValueSourceInvalidated;
        }

        private void ReCreateTakeProfitDistanceInPipsValueSource()
        {
            DisposeDistanceValueSource(ref _takeProfitDistanceValueSource);

            if (!TakeProfit.HasValue)
            {
                return;
            }
            // The take-profit distance always uses the Opposite trigger method, while the stop-loss
            // distance uses the position's own trigger method.
            _takeProfitDistanceValueSource = _orderValuesFactory.CreateCurrentDistanceValue(_tradingAccountInfo, Symbol, TradeSide.Invert(), TakeProfit.Value.Value, OrderTriggerMethod.Opposite);
            _takeProfitDistanceValueSource.Invalidated += OnDistanceValueSourceInvalidated;
        }

        /// <summary>
        /// Invalidation of either source refreshes both distances but leaves the profits and the
        /// Recalculated event untouched.
        /// </summary>
        private void OnDistanceValueSourceInvalidated()
        {
            UpdateDistances();
        }

        private void OnPositionProfitChanged()
        {
            ProfitChanged.Raise();
        }

        /// <summary>
        /// A change of user time offset alters both displayed times without any position update.
        /// </summary>
        private void InvalidateDateTimes()
        {
            RaisePropertyChanged(() => OpenDateTime);
            UpdateLastUpdatedDateTime();
        }

        private string FormatMoney(decimal? number)
        {
            // Example: a closed position shows NA even for a swap of 1.5, and an open position
            // with a null profit also shows NA. Otherwise the digit count is read from the deposit
            // source at call time.
            return Status != PositionStatus.Closed && number != null ? _moneyFormatter.FormatWithPrecision(number.Value, _depositAssetDigitsEagerValueSource.Value) : MobileStrings.NA;
        }

        private void OnPositionRecalculated(IPosition model)
        {
            UpdateRecalculatedValues();
        }

        /// <summary>
        /// Virtual so that derived classes can extend the full refresh. Recalculated is raised
        /// inside UpdateProperties before Updated is raised here, so handlers of Updated see fresh
        /// profits and distances.
        /// </summary>
        protected virtual void OnPositionUpdated(IPosition model)
        {
            UpdateProperties();
            Updated.Raise();
        }

        private void UpdateRecalculatedValues()
        {
            var position = _position;

            GrossProfit = position.Profits.GrossProfit;
            NetProfit = position.Profits.NetProfit;

            // Distances are read here as well, so every Recalculated event is raised after both
            // distance properties are refreshed.
            UpdateDistances();
            
            Recalculated.Raise();
        }

        private void UpdateDistances()
        {
            // A missing source yields null through the null-conditional operator; for example,
            // with no take profit, DistanceInPipsForTakeProfit becomes null.
            DistanceInPipsForStopLoss = _stopLossDistanceValueSource?.Value;
            DistanceInPipsForTakeProfit = _takeProfitDistanceValueSource?.Value;
        }

        private void UpdateProperties()
        {
            // Swap follows the same status rule, so a closed position shows NA.
            SwapString = FormatMoney(_position.Swap);
            // Passing the whole position lets each commission view model record the status before
            // it formats.
            _commissionsViewModel.UpdateProperties(_position);
            _unrealizedCommissionsViewModel.UpdateProperties(_position);
            Volume = _position.Volume;
            Stake = _position.Stake;
            // The quantity text depends on the account's spread-betting flag as well as on the
            // quantity.
            QuantityString = _position.Quantity.QuantityToStringWithPostfix(_tradingAccountInfo.IsFakeSpreadBetting);
            TradeSide = _position.TradeSide;

            TradeCommandType = _position.TradeSide.ToTradeCommand();

            EntryPrice = _position.EntryPrice.ToQuote(Symbol.DigitsInfo);
            TakeProfit = _position.TakeProfit.ToQuote(Symbol.DigitsInfo);
            StopLoss = _position.StopLoss.ToQuote(Symbol.DigitsInfo);
            // True only when a take profit is set and a stop loss is not.
            ShowStopLossTakeProfitHint = StopLoss == null && TakeProfit != null;
            GuaranteedStopLoss = _position.IsGuaranteedStopLoss;
            Comment = _position.Comment;
            Label = _position.Label;
            UpdateLastUpdatedDateTime();

            // Recreated after TradeSide, StopLoss and TakeProfit are assigned, because the new
            // sources are built from those properties. UpdateRecalculatedValues runs last so that
            // distances are read from the new sources.
            ReCreateStopLossDistanceInPipsValueSource();
            ReCreateTakeProfitDistanceInPipsValueSource();
            UpdateRecalculatedValues();
        }

        private void UpdateLastUpdatedDateTime()
        {
            LastUpdateDateTime = _timeService.UtcToUserTime(_position.UtcLastUpdateTime);
        }

        private void DisposeDistanceValueSource(ref IValueSourcePerDependency<decimal?> distanceValueSource)
        {
            // Because the field is cleared through the ref parameter, a second call finds null and
            // does nothing.
            if (distanceValueSource == null)
            {
                return;
            }
            distanceValueSource.Invalidated -= OnDistanceValueSourceInvalidated;
            distanceValueSource.Dispose();
            distanceValueSource = null;
        }

        /// <summary>
        /// Removes the event handlers before disposing owned objects. Disposing the two commission
        /// view models detaches them from the shared digits source.
        /// </summary>
        public virtual void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            _position.Recalculated -= OnPositionRecalculated;
            _position.ProfitChanged -= OnPositionProfitChanged;
            _timeService.TimeOffsetChanged -= InvalidateDateTimes;
            DisposeDistanceValueSource(ref _stopLossDistanceValueSource);
            DisposeDistanceValueSource(ref _takeProfitDistanceValueSource);
            _commissionsViewModel.Dispose();
            _unrealizedCommissionsViewModel.Dispose();
        }
    }
}
