using Common.Domain.Symbols;

namespace Common.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    public partial class SymbolAvailableForTradingValueSource
    {
        /// <summary>
        /// A symbol update may switch trading on or off, so it invalidates the value.
        /// </summary>
        private void SubscribeToSymbolIfNotNull(ISymbol symbolModel)
        {
            if (symbolModel != null)
                symbolModel.Updated += OnSymbolUpdated;
        }

        private void UnsubscribeFromSymbolIfNotNull(ISymbol symbolModel)
        {
            if (symbolModel != null)
                symbolModel.Updated -= OnSymbolUpdated;
        }

        private void OnSymbolUpdated()
        {
            Invalidate();
        }
    }
}
