using System;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Legacy;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Orders
{
    /// <summary>
    /// An order of the trading account as the server last described it. The sizes are in volume
    /// (or stake, when the order has one); the protections come either as prices or as distances
    /// in pips. The spot price and the distance to the entry price follow the symbol's quotes:
    /// they are worked out again on RecalculateValues.
    /// </summary>
    public class Order : IOrder
    {
        private readonly IPipsCalculationService _pipsCalculationService;

        public Order(IPipsCalculationService pipsCalculationService, long id, ITradingAccountInfo trader, ISymbol symbolModel,
            decimal? filledVolume, decimal quantity, decimal? stake, DateTime openTime, decimal entryPrice, decimal? executionPrice,
            decimal? takeProfit, decimal? stopLoss, decimal? takeProfitInPips, decimal? stopLossInPips, TradeCommand tradeCommand,
            TradeSide tradeSide, OrderType orderType, DateTime? expireDate, string label, OrderStatus status,
            DateTime utcLastUpdateTime, DateTime? closeTime, string comment, string channel, string clientOrderId,
            string clientToken, decimal? slippageInPips, OrderTimeInForce timeInForce, bool isClosingOrder,
            bool isStopLossTrailing, OrderTriggerMethod? stopTriggerMethod, OrderTriggerMethod? stopLossTriggerMethod,
            bool isGuaranteedStopLoss)
        {
            _pipsCalculationService = pipsCalculationService;
            Id = id;
            Trader = trader;
            SymbolModel = symbolModel;
            // A stake order is sized by its stake, any other by its volume; what is still to fill
            // is the volume asked for less the volume filled.
            SubmittedSize = stake.HasValue ? Size.FromStake(stake.Value) : Size.FromVolume(quantity, symbolModel.LotSize);
            ExecutedSize = Size.FromVolume(filledVolume ?? 0m, symbolModel.LotSize);
            CurrentSize = stake.HasValue
                ? SubmittedSize
                : Size.FromVolume(quantity - (filledVolume ?? 0m), symbolModel.LotSize);
            OpenTime = openTime;
            EntryPrice = entryPrice;
            ExecutionPrice = executionPrice;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            TakeProfitInPips = takeProfitInPips;
            StopLossInPips = stopLossInPips;
            TradeCommand = tradeCommand;
            TradeSide = tradeSide;
            OrderType = orderType;
            ExpireDate = expireDate;
            Label = label;
            Status = status;
            UtcLastUpdateTime = utcLastUpdateTime;
            CloseTime = closeTime;
            Comment = comment;
            Channel = channel;
            ClientOrderId = clientOrderId;
            ClientToken = clientToken;
            SlippageInPips = slippageInPips;
            TimeInForce = timeInForce;
            IsClosingOrder = isClosingOrder;
            IsStopLossTrailing = isStopLossTrailing;
            StopTriggerMethod = stopTriggerMethod;
            StopLossTriggerMethod = stopLossTriggerMethod;
            IsGuaranteedStopLoss = isGuaranteedStopLoss;

            CalculateValues();
        }

        public long Id { get; }

        public ITradingAccountInfo Trader { get; }

        public ISymbol SymbolModel { get; }

        public string SymbolName => SymbolModel.Name;

        public Size SubmittedSize { get; private set; }

        public Size ExecutedSize { get; private set; }

        public Size CurrentSize { get; private set; }

        public DateTime OpenTime { get; private set; }

        public decimal EntryPrice { get; private set; }

        public decimal? ExecutionPrice { get; private set; }

        public decimal? TakeProfit { get; private set; }

        public decimal? StopLoss { get; private set; }

        public decimal? TakeProfitInPips { get; private set; }

        public decimal? StopLossInPips { get; private set; }

        /// <summary>
        /// Pips when a protection is given as a distance, Price when it is given as a price, and
        /// null when the order has no protection.
        /// </summary>
        public ProtectionMode? ProtectionPriceMode
        {
            get
            {
                if (TakeProfitInPips.HasValue || StopLossInPips.HasValue)
                {
                    return ProtectionMode.Pips;
                }

                if (TakeProfit.HasValue || StopLoss.HasValue)
                {
                    return ProtectionMode.Price;
                }

                return null;
            }
        }

        public TradeCommand TradeCommand { get; private set; }

        public TradeSide TradeSide { get; private set; }

        public OrderType OrderType { get; private set; }

        /// <summary>
        /// The side and the type, as "Buy Limit".
        /// </summary>
        public string TypeString => $"{TradeSide.GetString()} {OrderType.ToLocalizedString()}";

        public DateTime? ExpireDate { get; private set; }

        public string Label { get; private set; }

        public OrderStatus Status { get; private set; }

        public bool IsPending => OrderExtensions.IsPending(OrderType, Status);

        public DateTime UtcLastUpdateTime { get; private set; }

        public DateTime? CloseTime { get; private set; }

        public string Comment { get; private set; }

        public string Channel { get; private set; }

        public string ClientOrderId { get; private set; }

        public string ClientToken { get; private set; }

        public decimal? SlippageInPips { get; private set; }

        public OrderTimeInForce TimeInForce { get; private set; }

        public bool IsClosingOrder { get; private set; }

        public bool IsStopLossTrailing { get; private set; }

        public OrderTriggerMethod? StopTriggerMethod { get; private set; }

        public OrderTriggerMethod? StopLossTriggerMethod { get; private set; }

        public bool IsGuaranteedStopLoss { get; private set; }

        public long? PositionId { get; set; }

        /// <summary>
        /// The market price the order waits for: the ask for a buy, the bid for a sell; null
        /// while the symbol has no such quote.
        /// </summary>
        public decimal? SpotPrice { get; private set; }

        /// <summary>
        /// Pips the market still has to move to reach the entry price of a limit, stop or stop
        /// limit order; null for other orders and while there is no spot price.
        /// </summary>
        public decimal? Distance { get; private set; }

        public event Action Updated;

        public event Action Recalculated;

        public void RecalculateValues()
        {
            CalculateValues();
            Recalculated.Raise();
        }

        /// <summary>
        /// Takes every value the server may change from the newer copy of this order.
        /// </summary>
        public void UpdateFrom(IOrder order)
        {
            SubmittedSize = order.SubmittedSize;
            ExecutedSize = order.ExecutedSize;
            CurrentSize = order.CurrentSize;
            OpenTime = order.OpenTime;
            EntryPrice = order.EntryPrice;
            ExecutionPrice = order.ExecutionPrice;
            TakeProfit = order.TakeProfit;
            StopLoss = order.StopLoss;
            TakeProfitInPips = order.TakeProfitInPips;
            StopLossInPips = order.StopLossInPips;
            TradeCommand = order.TradeCommand;
            TradeSide = order.TradeSide;
            OrderType = order.OrderType;
            ExpireDate = order.ExpireDate;
            Label = order.Label;
            Status = order.Status;
            UtcLastUpdateTime = order.UtcLastUpdateTime;
            CloseTime = order.CloseTime;
            Comment = order.Comment;
            Channel = order.Channel;
            ClientOrderId = order.ClientOrderId;
            ClientToken = order.ClientToken;
            SlippageInPips = order.SlippageInPips;
            TimeInForce = order.TimeInForce;
            IsClosingOrder = order.IsClosingOrder;
            IsStopLossTrailing = order.IsStopLossTrailing;
            StopTriggerMethod = order.StopTriggerMethod;
            StopLossTriggerMethod = order.StopLossTriggerMethod;
            IsGuaranteedStopLoss = order.IsGuaranteedStopLoss;
            PositionId = order.PositionId;

            CalculateValues();
            Updated.Raise();
        }

        private void CalculateValues()
        {
            SpotPrice = SymbolModel.GetMarketOrderEntryPrice(TradeSide);

            Distance = SpotPrice.HasValue && OrderType.IsOrderTypePending()
                ? _pipsCalculationService.CalculateProfitInPips(TradeSide, OrderType.ToPendingOrderType(), SpotPrice.Value,
                    EntryPrice, SymbolModel.DigitsInfo.PipSize)
                : (decimal?)null;
        }
    }
}
