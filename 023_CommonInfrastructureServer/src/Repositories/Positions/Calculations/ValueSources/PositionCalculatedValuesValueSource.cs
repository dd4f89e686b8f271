/*
 * Computes a position's spot values: the quote on the side the position uses (bid for Buy, ask
 * otherwise), that quote's direction, and the profit in pips from the entry price. The source
 * invalidates itself when that side's quote changes or the position is updated. It listens to the
 * symbol and to the position from construction until Dispose.
 */
using Core.Framework.Extension.Threading;
using Common.Domain;
using Common.Domain.Listeners;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources
{
    public class PositionCalculatedValuesValueSource : ValueSourcePerDependency<IPositionCalculatedValues>,
        IPositionCalculatedValuesValueSource,
        IQuotesChangedListener,
        IUpdatedEventListener
    {
        private readonly ISymbol _positionSymbolModel;
        private readonly IPipsCalculationService _pipsCalculationService;

        public IPosition Position { get; }

        public PositionCalculatedValuesValueSource(
            IPosition position,
            IPipsCalculationService pipsCalculationService) : base(ThreadKind.Main)
        {
            Position = position;
            _pipsCalculationService = pipsCalculationService;
            // The symbol is captured once, so Dispose removes the listener from the same symbol
            // object that it was added to.
            _positionSymbolModel = Position.Symbol;

            _positionSymbolModel.QuotesChangedEvent.AddListener(this, true);
            Position.UpdatedEvent.AddListener(this, true);
        }

        public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            // Only the side the position uses triggers invalidation; an ask-only change does not
            // invalidate a Buy position.
            var quoteChanged = Position.TradeSide == TradeSide.Buy ? quoteChangedFlags.WasBidChanged : quoteChangedFlags.WasAskChanged;
            if (quoteChanged)
            {
                Invalidate();
            }
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        protected override IPositionCalculatedValues CalculateValue()
        {
            var quote = Position.TradeSide == TradeSide.Buy ? _positionSymbolModel.Bid : _positionSymbolModel.Ask;
            var direction = Position.TradeSide == TradeSide.Buy ? _positionSymbolModel.BidDirection : _positionSymbolModel.AskDirection;
            // With no quote, the price and pips are null rather than an error, and the direction
            // is still passed through.
            var price = quote?.Value;
            var value = price.HasValue
                ? _pipsCalculationService.CalculateProfitInPips(Position.TradeSide, Position.EntryPrice, price.Value, _positionSymbolModel.DigitsInfo.PipSize)
                : (decimal?)null;

            return new PositionCalculatedValues(
                price,
                direction,
                value);
        }

        /// <summary>
        /// Both listeners are removed before base disposal, so no event can invalidate a disposed
        /// source.
        /// </summary>
        public override void Dispose()
        {
            _positionSymbolModel.QuotesChangedEvent.RemoveListener(this);
            Position.UpdatedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
