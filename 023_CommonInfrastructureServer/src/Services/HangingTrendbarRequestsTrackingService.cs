/*
 * Flags trendbar requests that run longer than a timeout and tracks, per symbol, which of them are
 * still outstanding. Each started request is queued in start order with a running stopwatch. Once
 * per second, the oldest entries past the timeout move into a per-symbol set of hanging command
 * ids. A completed request is removed from whichever of the two holds it. StatusChanged carries a
 * symbol id when that symbol gains its first hanging request or loses its last one, and a
 * readiness change of the server communicator wipes the hanging sets.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Chart;
using Common.Domain.Connection;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using static Core.Container.Attributes.InstanceKind;
using static Core.Framework.Extension.Extensions.NumberToTimeSpanExtensions;

namespace Common.Infrastructure.Server.Services
{
	[Export(InstanceKind.Single, typeof(IHangingTrendbarRequestsTrackingService), typeof(IHangingTrendbarRequestsInfoProvider))]
	public class HangingTrendbarRequestsTrackingService : ReadyStatusWrapper, IHangingTrendbarRequestsTrackingService, IHangingTrendbarRequestsInfoProvider
	{
		private readonly IActiveStateClockService _activeStateClockService;
		private readonly IStopwatchFactory _stopwatchFactory;
		private readonly SecondPassedEventListener _secondPassedEventListener;
		private readonly Dictionary<long, HashSet<string>> _hangingRequests = new Dictionary<long, HashSet<string>>();
		private readonly LinkedList<RequestInfo> _pendingRequests = new LinkedList<RequestInfo>();
		/// <summary>
		/// This field is static and writable, so a change alters the threshold for every tracker
		/// from the next tick on. The default is half a second.
		/// </summary>
		public static TimeSpan HangingRequestTimeout = 0.5.Seconds();
		
		public HangingTrendbarRequestsTrackingService(IServerCommunicator serverCommunicator,
			IActiveStateClockService activeStateClockService, IStopwatchFactory stopwatchFactory)
			: base(serverCommunicator)
		{
			_activeStateClockService = activeStateClockService;
			_stopwatchFactory = stopwatchFactory;
			_secondPassedEventListener = new SecondPassedEventListener(OnSecondPassed);
			_activeStateClockService.SecondPassedEvent.AddListener(_secondPassedEventListener);
		}

		public event Action<long> StatusChanged;

		public bool HasHangingRequests(long symbolId)
		{
			return _hangingRequests.TryGetValue(symbolId, out var requests) && requests.Count > 0;
		}

		public void OnRequestedStarted(long symbolId, string cmdId)
		{
			var stopwatch = _stopwatchFactory.Create();
			_pendingRequests.AddLast(new RequestInfo(symbolId, cmdId) {Stopwatch = stopwatch});
			stopwatch.Start();
		}

		public void OnRequestCompleted(long symbolId, string cmdId)
		{
			// The match uses only the symbol id and command id, because RequestInfo equality
			// ignores the stopwatch. A request completed while still pending raises no event.
			if (_pendingRequests.Remove(new RequestInfo(symbolId, cmdId)))
				return;
			if (!_hangingRequests.TryGetValue(symbolId, out var requests))
				return;
			if (!requests.Remove(cmdId))
				return;
			// The event fires only when a symbol's last hanging request completes. For example,
			// with two hanging ids for symbol 5, the event fires once, after the second one
			// completes.
			if (requests.Count == 0)
				StatusChanged.Raise(symbolId);
		}

		private void OnSecondPassed()
		{
			LinkedListNode<RequestInfo> next;
			for (var node = _pendingRequests.First; node != null; node = next)
			{
				next = node.Next;
				var requestInfo = node.Value;
				// Entries sit in start order, so the first one still within the timeout ends the
				// scan, since every later entry started no earlier.
				if (requestInfo.Stopwatch.Elapsed <= HangingRequestTimeout)
					break;
				var requests = _hangingRequests.GetOrCreateItem(requestInfo.SymbolId);
				requests.Add(requestInfo.CmdId);
				if (requests.Count == 1)
					StatusChanged.Raise(requestInfo.SymbolId);
				_pendingRequests.Remove(node);
			}
		}

		protected override void OnBeforeIsReadyChangedRaised()
		{
			// Only the hanging sets are cleared, and no StatusChanged is raised for the symbols
			// affected. Pending requests stay queued and can still become hanging.
			_hangingRequests.Clear();
			base.OnBeforeIsReadyChangedRaised();
		}

		public override void Dispose()
		{
			_activeStateClockService.SecondPassedEvent.RemoveListener(_secondPassedEventListener);
			base.Dispose();
		}

		[System.Diagnostics.DebuggerDisplay("{SymbolId}-{CmdId}")]
		private struct RequestInfo
		{
			public RequestInfo(long symbolId, string cmdId)
			{
				SymbolId = symbolId;
				CmdId = cmdId;
				Stopwatch = null;
			}

			public long SymbolId { get; }

			public string CmdId { get; }

			public IStopwatch Stopwatch { get; set; }

			public bool Equals(RequestInfo other)
			{
				return SymbolId == other.SymbolId && CmdId == other.CmdId;
			}

			public override bool Equals(object obj)
			{
				return obj is RequestInfo other && Equals(other);
			}

			public override int GetHashCode()
			{
				return HashCode.Combine(SymbolId, CmdId);
			}
		}
	}
}
