using Common.ViewModels.Protection.StopLoss;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    /// <summary>
    /// Builds a source that tells whether a guaranteed stop loss is allowed for the given symbol
    /// context.
    /// </summary>
    public interface IMobileIsGuaranteedStopLossAllowedValueSourceFactory
    {
        // Never handle null. If symbol and account are null - throw an exception
        IIsGuaranteedStopLossAllowedValueSource Create(ISymbolContext symbolContext);
    }
}
