/*
 * Computes whether the current symbol can be traded right now. The value is true only when a
 * symbol is set, the trading sessions calculator says its market is open, and trading is enabled
 * on it. The symbol is cached. When its source invalidates, the handler unsubscribes from the old
 * symbol, takes the new one and subscribes to it, then invalidates this value so it is recomputed.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    public partial class SymbolAvailableForTradingValueSource : ValueSourcePerDependency<bool>
    {
        private readonly IValueSource<ISymbol> _symbolModelValueSource;
        private readonly IObsoleteTradingSessionsCalculator _obsoleteTradingSessionsCalculator;
        /// <summary>
        /// Cached copy of the source's value, kept so the symbol that was subscribed to can still
        /// be unsubscribed after the source has moved on.
        /// </summary>
        private ISymbol _currentSymbolModel;

        public SymbolAvailableForTradingValueSource(IValueSource<ISymbol> symbolModelValueSource,
            IObsoleteTradingSessionsCalculator obsoleteTradingSessionsCalculator) : base(ThreadKind.NotImportant)
        {
            _symbolModelValueSource = symbolModelValueSource;
            _obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
            _currentSymbolModel = symbolModelValueSource.Value;
            _symbolModelValueSource.Invalidated += OnInvalidated;
            SubscribeToSymbolIfNotNull(_currentSymbolModel);
        }

        private void OnInvalidated()
        {
            UnsubscribeFromSymbolIfNotNull(_currentSymbolModel);
            _currentSymbolModel = _symbolModelValueSource.Value;
            SubscribeToSymbolIfNotNull(_currentSymbolModel);
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            if (_currentSymbolModel == null)
                return false;

            return _obsoleteTradingSessionsCalculator.IsMarketOpenNow(_currentSymbolModel) &&
                   _currentSymbolModel.IsTradingEnabled;
        }

        public override void Dispose()
        {
            _symbolModelValueSource.Invalidated -= OnInvalidated;
            UnsubscribeFromSymbolIfNotNull(_currentSymbolModel);
        }
    }
}
