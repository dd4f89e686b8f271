/*
 * Keeps the pip distance between an order's price and the live spot quote up to date. The
 * constructor creates two shifted quote sources, one for the ask and one for the bid, and
 * subscribes to both. Whenever either of them is invalidated, this source invalidates itself. On
 * the next calculation it reads the ask or the bid, chosen by the order's side and trigger method,
 * and asks the pips service for the distance. Both quote sources are owned here, so Dispose
 * unsubscribes from them and disposes them.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Orders
{
    public class CurrentDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly IDevFailService _devFailService;
        private readonly TradeSide _orderTradeSide;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly decimal _price;
        private readonly IValueSourcePerDependency<Quote?> _shiftedAskValueSource;
        private readonly IValueSourcePerDependency<Quote?> _shiftedBidValueSource;
        private readonly OrderTriggerMethod? _stopTriggerMethod;
        private readonly ISymbol _symbol;

        public CurrentDistanceValueSource(
            ITradingAccountInfo trader,
            ISymbol symbol,
            TradeSide orderTradeSide,
            decimal price,
            IPipsCalculationService pipsCalculationService,
            IShiftedQuoteValueSourceFactory shiftedQuoteValueSourceFactory,
            OrderTriggerMethod? stopTriggerMethod,
            IDevFailService devFailService)
            : base(ThreadKind.UI)
        {
            // The fields are stored first. The two quote sources are then built from the same
            // symbol and trader and differ only in spot price type.
            _stopTriggerMethod = stopTriggerMethod;
            _devFailService = devFailService;
            _symbol = symbol;
            _orderTradeSide = orderTradeSide;
            _price = price;
            _pipsCalculationService = pipsCalculationService;

            _shiftedAskValueSource = shiftedQuoteValueSourceFactory.Create(
                symbol, trader, SpotPriceType.Ask);
            _shiftedBidValueSource = shiftedQuoteValueSourceFactory.Create(
                symbol, trader, SpotPriceType.Bid);

            _shiftedAskValueSource.Invalidated += OnQuoteValueSourceChanged;
            _shiftedBidValueSource.Invalidated += OnQuoteValueSourceChanged;
        }

        private void OnQuoteValueSourceChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// A buy order reads the ask and a sell order reads the bid. For the Opposite and
        /// DoubleOpposite trigger methods the side is inverted first, so a buy order then reads
        /// the bid. Any other method, or null, keeps the order's own side.
        /// </summary>
        private Quote? GetSpotPriceQuote()
        {
            TradeSide orderTradeSide = _orderTradeSide;

            if (_stopTriggerMethod == OrderTriggerMethod.DoubleOpposite
                || _stopTriggerMethod == OrderTriggerMethod.Opposite
            )
            {
                orderTradeSide = orderTradeSide.Invert();
            }

            if (orderTradeSide != TradeSide.Buy)
            {
                return _shiftedBidValueSource.Value;
            }

            return _shiftedAskValueSource.Value;
        }

        /// <summary>
        /// Distance in pips from the current spot price to the order price, signed by the order's
        /// side; null while there is no quote.
        /// </summary>
        protected override decimal? CalculateValue()
        {
            var quote = GetSpotPriceQuote();
            if (quote == null)
            {
                return null;
            }

            // The buy flag comes from the order's own side, not from the side that may have been
            // inverted to pick the quote. The price read follows the trigger method, but the
            // distance is measured for the order's side. Example: a buy order with the Opposite
            // trigger reads the bid and is still measured as a buy.
            if (_pipsCalculationService.TryCalculateDistanceInPips(_orderTradeSide == TradeSide.Buy, quote.Value.Value, _price,
                    _symbol.DigitsInfo.PipSize, out var distance))
            {
                return distance;
            }

            // A failed calculation is reported through the dev-fail service and then handled like
            // a missing quote, so the result is null.
            _devFailService.FailIfNeeded("Failed to calculate the current distance of an order");
            return null;
        }

        public override void Dispose()
        {
            // The handlers are removed before the quote sources are disposed. base.Dispose runs
            // last, after the owned sources are released.
            _shiftedAskValueSource.Invalidated -= OnQuoteValueSourceChanged;
            _shiftedBidValueSource.Invalidated -= OnQuoteValueSourceChanged;

            _shiftedAskValueSource.Dispose();
            _shiftedBidValueSource.Dispose();

            base.Dispose();
        }
    }
}
