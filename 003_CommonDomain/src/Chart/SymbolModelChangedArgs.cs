/*
 * Carries the previous and new symbol of a symbol-model change. Both are stored as given, with no
 * checks.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Chart
{
	public class SymbolModelChangedArgs
	{
		public SymbolModelChangedArgs(ISymbol oldSymbolModel, ISymbol newSymbolModel)
		{
			OldSymbolModel = oldSymbolModel;
			NewSymbolModel = newSymbolModel;
		}

		public ISymbol OldSymbolModel { get; }

		public ISymbol NewSymbolModel { get; }
	}
}
