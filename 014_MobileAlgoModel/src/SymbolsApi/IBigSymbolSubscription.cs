/*
 * Disposable live quote subscription for one symbol that exposes bid and ask, its initialization
 * state and change events.
 */
using System;
using Common.Domain.Symbols;

namespace Mobile.AlgoModel.SymbolsApi
{
	public interface IBigSymbolSubscription : IDisposable
	{
		string SymbolName { get; }
		double Bid { get; }
		double Ask { get; }
		bool IsInitialized { get; }
		event Action Initialized;
		event Action<IBigSymbolSubscription> QuotesChanged;
	}
}
