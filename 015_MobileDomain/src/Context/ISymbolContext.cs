/*
 * A symbol context that also signals readiness changes, quote changes by QuoteType, and separate
 * ask and bid direction changes.
 */
using System;
using Common.Domain.Equality;
using Common.Domain.Symbols;

namespace Mobile.Domain.Context
{
	public interface ISymbolContext : IContext<ISymbol>, INotifyUpdated
	{
		event Action IsReadyChanged;
		event Action<QuoteType> QuotesChanged;
		event Action AskDirectionChanged;
		event Action BidDirectionChanged;
	}
}
