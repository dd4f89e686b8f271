/*
 * Gets the dynamic leverage for a given symbol asynchronously, as a promise.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;

namespace Common.Domain.Symbols
{
    public interface IDynamicLeverageRepository : IReadyStatusProvider
    {
        IPromise<DynamicLeveragePromiseResult> GetLeverageBySymbolModelAsync(ISymbol symbolModel);
    }
}
