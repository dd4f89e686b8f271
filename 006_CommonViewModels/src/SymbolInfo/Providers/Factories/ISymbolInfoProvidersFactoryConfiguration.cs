/*
 * Lists every factory that can build a symbol properties provider from a symbol.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Core.Container;

namespace Common.ViewModels.SymbolInfo.Providers.Factories
{
	public interface ISymbolInfoProvidersFactoryConfiguration
	{
		IEnumerable<IFactory<ISymbol, ISymbolPropertiesProvider>> AllFactories { get; }
	}
}
