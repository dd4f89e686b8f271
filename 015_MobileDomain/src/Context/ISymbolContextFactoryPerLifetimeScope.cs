/*
 * Creates a symbol context asynchronously from a desired symbol name, with cancellation.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Context
{
	public interface ISymbolContextFactoryPerLifetimeScope
	{
		Task<ISymbolContext> CreateForSomeSymbolAsync(string desiredSymbolName, IPublicCancellationToken cancellationToken);
	}
}
