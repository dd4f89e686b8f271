/*
 * Blotter item that pairs a target with its symbol model.
 */
using Common.Domain.Symbols;
using Common.Domain.Targets;

namespace Mobile.Domain.Blotter.Events
{
	public interface ITargetBlotterItem: IBlotterItem
	{
		ITarget Target { get; }

		ISymbol SymbolModel { get; }
	}
}
