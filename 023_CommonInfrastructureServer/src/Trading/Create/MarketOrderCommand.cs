/*
 * Builds the ProtoNewOrderReq for a market order. Beside the shared market-command data, it
 * carries a label, a comment, validation and tolerance flags, an optional desired VWAP and an
 * optional existing position. Each optional value is written to the request only when it is
 * present.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Extensions;
using Common.ViewModels.Formatting;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.Trading.Create
{
    public sealed class MarketOrderCommand : MarketOrderCommandBase, IMarketOrderCommand
    {
        private readonly AccountType _accountType;
        /// <summary>
        /// Null means the CheckTolerance field is not sent at all.
        /// </summary>
        private readonly bool? _checkTolerance;
        private readonly string _comment;
        private readonly ICurrentThemeService _currentThemeService;
        private readonly decimal? _desiredVwap;
        private readonly bool _ignoreValidation;
        private readonly string _label;

        public MarketOrderCommand(string channel, string methodName, TradeSide tradeSide, ISymbol symbol, Size size,
                                  string label, string comment, RelativeStopLoss stopLoss, decimal? takeProfitProtection,
                                  bool ignoreValidation, IPosition position, ICommunicator communicator,
                                  ITradingPreconditionService tradingPreconditionService, ISizeFormatter sizeFormatter,
                                  AccountType accountType, ICurrentThemeService currentThemeService,
                                  bool? checkTolerance, IProtoExecutionEventErrorExtractor protoExecutionEventErrorExtractor, decimal? desiredVwap)
            : base(methodName, symbol, tradeSide, size, stopLoss, takeProfitProtection, communicator, tradingPreconditionService,
                   sizeFormatter, protoExecutionEventErrorExtractor, channel)
        {
            Position = position;
            _label = label;
            _comment = comment;
            _accountType = accountType;
            _currentThemeService = currentThemeService;
            _checkTolerance = checkTolerance;
            _desiredVwap = desiredVwap;
            _ignoreValidation = ignoreValidation;
        }

        public IPosition Position { get; }

        public override OrderType OrderType => OrderType.Market;

        /// <summary>
        /// Unlike in pending orders, no price is rounded here, and stop loss and take profit are
        /// sent only as relative distances in pips.
        /// </summary>
        protected override object GetOrderRequest()
        {
            var request = new ProtoNewOrderReq
            {
                Method = UpdateRequestMethodWithAnalyticThemeService.AddTheme(MethodName, _currentThemeService),
                Channel = Channel,
                Comment = _comment,
                Label = _label
            };

            // A Stake size sends its stake amount and any other size kind is sent as volume; only
            // one of the two fields is set.
            if (Size.Kind == DomainSizeKind.Stake)
                request.Stake = Size.Stake.ToProtoMoney();
            else
                request.Volume = Size.Volume.ToProtoMoney();

            request.OrderType = OrderType.ToProtoOrderType();
            request.TradeSide = TradeSide.ToProtoTradeSide();
            request.SymbolId = Symbol.Id;
            request.IgnoreValidation = _ignoreValidation;
            if (_checkTolerance.HasValue)
                request.CheckTolerance = _checkTolerance.Value;
            // Stop-loss fields stay unset when there is no stop loss. Otherwise its pips are
            // converted to a relative value and sent together with its trigger method and its
            // trailing and guaranteed flags.
            if (StopLoss != null)
            {
                request.RelativeStopLoss = PipsToRelative(StopLoss.Pips);
                request.StopLossTriggerMethod = StopLoss.TriggerMethod.ToProto();
                request.TrailingStopLoss = StopLoss.IsTrailing;
                request.GuaranteedStopLoss = StopLoss.IsGuaranteed;
            }

            if (TakeProfitProtection.HasValue)
                request.RelativeTakeProfit = PipsToRelative((decimal)TakeProfitProtection);

            // The position id is sent only when a position was given and the account is not
            // USFutures; for a USFutures account the order goes out without it.
            if (Position != null && _accountType != AccountType.USFutures)
                request.PositionId = Position.Id;

            // Sent as given, without rounding to the symbol's digits.
            if (_desiredVwap.HasValue)
                request.DesiredVWAP = (double)_desiredVwap.Value;

            return request;
        }
    }
}
