/*
 * Asynchronously gets the symbols used to convert between two assets.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    public interface ISymbolsForConversionProvider : IReadyStatusProvider
    {
        IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to);
    }
}
