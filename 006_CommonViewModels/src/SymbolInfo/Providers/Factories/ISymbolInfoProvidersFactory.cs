/*
 * Produces the property providers that together describe one symbol.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;

namespace Common.ViewModels.SymbolInfo.Providers.Factories
{
	public interface ISymbolInfoProvidersFactory
	{
		IEnumerable<ISymbolPropertiesProvider> Create(ISymbol symbolModel);
	}
}
