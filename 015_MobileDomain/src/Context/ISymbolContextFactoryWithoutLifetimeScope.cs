/*
 * Creates symbol contexts in two ways: asynchronously from a desired symbol name, or synchronously
 * from an already resolved ISymbol.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Context
{
	public interface ISymbolContextFactoryWithoutLifetimeScope
	{
		Task<ISymbolContext> CreateForSomeSymbolAsync(string desiredSymbolName, IPublicCancellationToken cancellationToken);
		ISymbolContext CreateForSymbol(ISymbol symbolModel);
	}
}
