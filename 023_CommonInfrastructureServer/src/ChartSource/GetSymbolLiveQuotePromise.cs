/*
 * Asks the server once for the current quote of one symbol and completes with the first matching
 * spot event, translated into a chart quote with a trusted server timestamp. The callback is
 * registered before the request is sent, so an early reply cannot be missed. If nothing arrives
 * within five seconds, the promise still completes as succeeded but with no quote. Cleanup removes
 * the callback.
 */
using System;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Infrastructure.Server.Symbol.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Server.ChartSource
{
	public class GetSymbolLiveQuotePromise : PromiseWithTimeoutBase<GetSymbolLiveQuotePromiseResult>
	{
		/// <summary>
		/// Only the spot events triggered by this request are read, so the tickbar period sent here
		/// does not affect the result.
		/// </summary>
		private const ProtoTickbarPeriod AnyProtoTickbarPeriod = ProtoTickbarPeriod.P800ms;

		private const int TimeoutInSeconds = 5;
		private readonly IServerCommunicator _communicator;
		private readonly IProtoSpotEventToSpotQuoteTranslator _protoSpotEventToSpotQuoteTranslator;
		private readonly ISymbol _symbolModel;

		[Obsolete("Use async await instead")]
		public GetSymbolLiveQuotePromise(ISymbol symbolModel, IServerCommunicator communicator, IProtoSpotEventToSpotQuoteTranslator protoSpotEventToSpotQuoteTranslator, IPowerConsumingMainThreadTimerFactory timerFactory, CancellationToken cancellationToken)
			: base(timerFactory, TimeoutInSeconds.Seconds(), cancellationToken)
		{
			_symbolModel = symbolModel;
			_communicator = communicator;
			_protoSpotEventToSpotQuoteTranslator = protoSpotEventToSpotQuoteTranslator;

			_communicator.RegisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);
			_communicator.SendRequestWithoutSubscription(CreateRequest());
		}

		private void OnProtoSpotEventReceived(ProtoSpotEvent protoSpotEvent, string correlationId)
		{
			// Events for other symbols and events without a timestamp are skipped, and the promise
			// keeps waiting.
			if (protoSpotEvent.SymbolId != _symbolModel.Id || !protoSpotEvent.ShouldSerializeTimestamp())
				return;

			var spotQuote = _protoSpotEventToSpotQuoteTranslator.Translate(protoSpotEvent);

			// The translated quote must carry the timestamp that was just checked on the proto
			// event.
			if (!spotQuote.Timestamp.HasValue)
				throw new InvalidOperationException();

			// Bid and ask stay nullable, since a spot event may carry only one side.
			var chartQuote = new ChartQuote(spotQuote.Timestamp.Value.GetDateTimeFromMilliseconds(), (double?) spotQuote.Bid, (double?) spotQuote.Ask, isTrustedServerTime: true);

			RaiseCompleted(new GetSymbolLiveQuotePromiseResult(true, chartQuote));
		}

		private ProtoCurrentTickbarReq CreateRequest()
		{
			return new ProtoCurrentTickbarReq {SymbolId = (ulong) _symbolModel.Id, Period = AnyProtoTickbarPeriod, };
		}

		protected override void OnTimeout()
		{
			// A timeout is treated as success with a null quote, so callers must check ChartQuote
			// rather than Succeed.
			RaiseCompleted(new GetSymbolLiveQuotePromiseResult(true, null));
		}

		protected override void Cleanup()
		{
			base.Cleanup();
			_communicator.UnregisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);
		}
	}

	public class GetSymbolLiveQuotePromiseResult : PromiseResult
	{
		public GetSymbolLiveQuotePromiseResult(bool succeed, ChartQuote? chartQuote)
			: base(succeed)
		{
			ChartQuote = chartQuote;
		}

		public ChartQuote? ChartQuote { get; }
	}
}
