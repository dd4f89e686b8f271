/*
 * Asks the server for the current tick bar of one symbol and tick period, and completes with a
 * result that carries that bar and the last quote time. The constructor registers a ProtoSpotEvent
 * callback before it sends the request, so an event that arrives right after the send already has
 * a handler. If five seconds pass first, the promise still succeeds, with a null bar and a null
 * time. Cleanup removes the callback. GetSymbolLiveTickBarPromiseResult carries the bar and time;
 * its failed form carries nulls.
 */
using System;
using System.Threading;
using Common.Connection.Translators;
using Common.Domain.ChartFrames;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using JetBrains.Annotations;
using static Common.Domain.Promises.PromiseExtensions;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    public partial class GetSymbolLiveTickBarPromise : PromiseWithTimeoutBase<GetSymbolLiveTickBarPromiseResult>
    {
        /// <summary>
        /// Passed to the base class as a TimeSpan; when it elapses, OnTimeout runs.
        /// </summary>
        private const int TimeoutInSeconds = 5;
        private readonly ProtoTickbarPeriod _period;
        private readonly IProtoTickBarTranslator _protoTickBarTranslator;
        private readonly ISymbol _symbolModel;
        private readonly IServerCommunicator _communicator;

        public GetSymbolLiveTickBarPromise(ISymbol symbolModel, TickFramePeriod tickFramePeriod, IServerCommunicator communicator, IProtoTickBarTranslator protoTickBarTranslator,
            IPowerConsumingMainThreadTimerFactory timerFactory, CancellationToken cancellationToken) : base(timerFactory, TimeoutInSeconds.Seconds(), cancellationToken)
        {
            _symbolModel = symbolModel;
            // Converted to the protocol enum once, so the request and IsRequestedPeriod use the
            // same value.
            _period = tickFramePeriod.Value.ToProto();
            _communicator = communicator;
            _protoTickBarTranslator = protoTickBarTranslator;

            _communicator.RegisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);

            var request = CreateRequest();

            // The call's return value is discarded, so nothing here waits on a direct reply.
            _communicator.SendRequestWithoutSubscription(request);
        }

        private ProtoCurrentTickbarReq CreateRequest()
        {
            return new ProtoCurrentTickbarReq
            {
                SymbolId = checked((ulong) _symbolModel.Id),
                Period = _period
            };
        }

        /// <summary>
        /// A timeout counts as success with no bar and no time. TickBarsSourceOrigin.GetTickHistory
        /// turns that into empty data rather than an error.
        /// </summary>
        protected override void OnTimeout()
        {
            RaiseCompleted(GetSymbolLiveTickBarPromiseResult.CreateSuccess(null, null));
        }

        protected override void Cleanup()
        {
            base.Cleanup();

            // Unregisters the same delegate that the constructor registered, so events stop
            // reaching this promise once it is cleaned up.
            _communicator.UnregisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);
        }

        private bool IsRequestedPeriod(ProtoTickbar tickbar)
        {
            // Compares an incoming bar's period with the requested one. For example, a bar for
            // another tick period of the same symbol gives false.
            return tickbar.Period == _period;
        }
    }

    public class GetSymbolLiveTickBarPromiseResult : PromiseResult
    {
        private GetSymbolLiveTickBarPromiseResult(bool succeed, TrendBar liveTickBar, DateTime? lastQuoteTime) : base(succeed)
        {
            LiveTickBar = liveTickBar;
            LastQuoteTime = lastQuoteTime;
        }

        /// <summary>
        /// Null when the request timed out or failed.
        /// </summary>
        [CanBeNull]
        public TrendBar LiveTickBar { get; }

        public DateTime? LastQuoteTime { get; }

        public static GetSymbolLiveTickBarPromiseResult CreateSuccess(TrendBar liveTickBar, DateTime? lastQuoteTime)
        {
            return new GetSymbolLiveTickBarPromiseResult(true, liveTickBar, lastQuoteTime);
        }

        /// <summary>
        /// Failure result with no bar and no time. TickBarsSourceOrigin uses it as the fallback
        /// when the live-bar step fails.
        /// </summary>
        public static GetSymbolLiveTickBarPromiseResult CreateFailed()
        {
            return new GetSymbolLiveTickBarPromiseResult(false, null, null);
        }
    }
}
