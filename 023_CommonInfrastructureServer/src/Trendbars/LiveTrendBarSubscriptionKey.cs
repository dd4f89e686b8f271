/*
 * Identifies a live trend bar subscription by context id, symbol id and time frame, and serves as
 * the manager's dictionary key. Equality needs all three fields to match, so the same symbol and
 * time frame under a newer context id is a different key. The hash XORs the context id's hash with
 * each other field's hash offset by 17.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using ProtoTrendbarPeriod = Core.Connection.Protobuf.Server.Common.ProtoTrendbarPeriod;

namespace Common.Infrastructure.Server.Trendbars
{
    public class LiveTrendBarSubscriptionKey : ISubscriptionKey
    {        
        public LiveTrendBarSubscriptionKey(int contextId, long symbolId, TimeFrame timeFrame)
        {
            ContextId = contextId;
            SymbolId = symbolId;
            TimeFrame = timeFrame;
        }

        public int ContextId { get; }

        public long SymbolId { get; }

        public TimeFrame TimeFrame { get; }

        public string GetStringRepresentationForLogger()
        {
            return $"{SymbolId} [{TimeFrame:G}]";
        }

        public override bool Equals(object obj)
        {
            var key = (LiveTrendBarSubscriptionKey) obj;

            return key != null &&
                   key.ContextId == ContextId &&
                   key.SymbolId == SymbolId &&
                   key.TimeFrame == TimeFrame;
        }

        public override int GetHashCode()
        {
            return ContextId.GetHashCode() ^ (17 + SymbolId.GetHashCode()) ^ (17 + TimeFrame.GetHashCode());            
        }
    }
}
