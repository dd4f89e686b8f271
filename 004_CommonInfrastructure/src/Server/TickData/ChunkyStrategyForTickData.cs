/*
 * Plugs tick data into the generic chunked-loading strategy. Items are stamped with DateTime
 * values read by the stamp accessor, and a delta corrector is applied to the received items.
 */
using Common.Connection.Implementation.Chunks;
using Common.Infrastructure.TickData;
using Core.Connection.Protobuf.Server.Auxiliary;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.TickData
{
    public class ChunkyStrategyForTickData : ChunkyStrategy<ProtoTickData, System.DateTime>
    {
        private readonly ITickDataDeltaCorrector _tickDataDeltaCorrector;

        public ChunkyStrategyForTickData(
            ITickDataDeltaCorrector tickDataDeltaCorrector) : base(
            new StampAccessor<ProtoTickData, System.DateTime>())
        {
            _tickDataDeltaCorrector = tickDataDeltaCorrector;
        }

        /// <summary>
        /// Hook run by the base strategy; it passes the received list straight to the injected
        /// corrector.
        /// </summary>
        protected override void CorrectDataBasedOnDelta(System.Collections.Generic.IList<ProtoTickData> protoItems)
        {
            _tickDataDeltaCorrector.Correct(protoItems);
        }
    }
}
