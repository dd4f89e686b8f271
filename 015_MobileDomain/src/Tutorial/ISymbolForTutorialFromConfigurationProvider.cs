/*
 * Declares an asynchronous fetch of a symbol that can be cancelled through a public token.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Tutorial
{
    public interface ISymbolForTutorialFromConfigurationProvider
    {
        Task<ISymbol> Get(IPublicCancellationToken publicCancellationToken);
    }
}
