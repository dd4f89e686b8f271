/*
 * Builds a stop-loss state value source bound to one symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    public interface ISymbolContextStopLossStateValueSourceFactory
    {
        // Never handle null values
        ISymbolContextStopLossStateValueSource Create(ISymbolContext symbolContext); 
    }
}
