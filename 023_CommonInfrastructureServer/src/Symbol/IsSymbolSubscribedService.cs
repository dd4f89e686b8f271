/*
 * Keeps the set of symbol IDs currently marked as subscribed and raises an event for new
 * subscriptions. It forgets every entry whenever the server communicator's readiness changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Symbol
{
	[Export(InstanceKind.Single, typeof(IIsSymbolSubscribedProvider), typeof(IIsSymbolSubscribedChanger))]
	public class IsSymbolSubscribedService : IIsSymbolSubscribedProvider, IIsSymbolSubscribedChanger, IDisposable
	{
		private readonly ICommunicator _communicator;
		private readonly IsReadyChangedEventListener _isReadyChangedEventListener;
		private readonly HashSet<long> _subscribedSymbols = new HashSet<long>();

		public IsSymbolSubscribedService(IServerCommunicator communicator)
		{
			_communicator = communicator;
			_isReadyChangedEventListener = new IsReadyChangedEventListener(OnIsReadyChanged);
			// Dispose must be called to detach this listener from the communicator.
			_communicator.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);
		}

		public event Action<IEnumerable<long>> Subscribed;

		public void MarkAsSubscribed(IEnumerable<long> symbolIds)
		{
			// Materialising once means the caller's sequence is enumerated a single time, and the
			// same IDs reach both the set and the event.
			var symbolIdsArray = symbolIds.ToArray();

			_subscribedSymbols.AddRange(symbolIdsArray);
			Subscribed.Raise(symbolIdsArray);
		}

		public void MarkAsUnsubscribed(IEnumerable<long> symbolIds)
		{
			// Unsubscribing raises no event.
			_subscribedSymbols.RemoveRange(symbolIds);
		}

		public bool IsSubscribed(long symbolId)
		{
			return _subscribedSymbols.Contains(symbolId);
		}

		private void OnIsReadyChanged(IReadyStatusProvider provider)
		{
			// Any readiness transition, in either direction, empties the set, so IsSubscribed
			// returns false for every ID until symbols are marked again.
			_subscribedSymbols.Clear();
		}

		public void Dispose()
		{
			_communicator.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
		}
	}
}
