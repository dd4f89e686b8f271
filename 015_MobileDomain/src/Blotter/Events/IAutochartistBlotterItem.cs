/*
 * Blotter item that pairs an Autochartist pattern with the symbol it concerns.
 */
using Common.Domain.Symbols;

using Mobile.Domain.Autochartist;

namespace Mobile.Domain.Blotter.Events
{
	public interface IAutochartistBlotterItem: IBlotterItem
	{
		IAutochartist Autochartist { get; }
		
		ISymbol SymbolModel { get; }
	}
}
