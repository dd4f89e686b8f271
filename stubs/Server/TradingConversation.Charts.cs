/*
 * Answers chart requests from the in-memory price walk in State. Alias lookups find symbols by
 * name, and history comes from State.Bars over the requested millisecond range. A bar subscription
 * only records a (symbol, period) pair under _spotLock, which LiveBarsOf reads when a spot event
 * is built. ToProto sends the low in units of 1/100000 and the other prices as offsets from that
 * low.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>
    /// Trend bars from the price walk: history (ProtoGetTrendbarsReq, any period) and live bars (ProtoSubscribeTrendbarsReq:
    /// the bar open now rides along in each ProtoSpotEvent of the symbol, which needs its spot subscription too).
    /// </summary>
    public sealed partial class TradingConversation
    {
        private readonly HashSet<(long SymbolId, ProtoTrendbarPeriod Period)> _barSubscriptions = new();

        private bool ServeCharts(object message, string id)
        {
            switch (message)
            {
                // The analyses (targets, patterns) name their symbol by its Trading Central / Autochartist alias, which is
                // the symbol's name here (ProtoSymbol.TradingCentralAlias, AutochartistAlias).
                case ProtoSymbolByTradingCentralAliasReq byTradingCentral:
                    var byTradingCentralRes = new ProtoSymbolByTradingCentralAliasRes();
                    byTradingCentralRes.Symbol.AddRange(byTradingCentral.TradingCentralAlias.Select(State.SymbolByName).Where(s => s != null).Select(Full));
                    Connection.Send(byTradingCentralRes, id);
                    return true;
                case ProtoSymbolByAutochartistAliasReq byAutochartist:
                    var byAutochartistRes = new ProtoSymbolByAutochartistAliasRes();
                    byAutochartistRes.Symbol.AddRange(byAutochartist.AutochartistAlias.Select(State.SymbolByName).Where(s => s != null).Select(Full));
                    Connection.Send(byAutochartistRes, id);
                    return true;
                case ProtoGetTrendbarsReq request:
                    if (State.SymbolById(request.SymbolId) == null)
                    {
                        Connection.Send(Error("SYMBOL_NOT_FOUND", $"No symbol {request.SymbolId}"), id);
                        return true;
                    }
                    var response = new ProtoGetTrendbarsRes { Period = request.Period };
                    response.Trendbar.AddRange(State.Bars(request.SymbolId, request.Period,
                            DateTime.UnixEpoch.AddMilliseconds(request.FromTimestamp), DateTime.UnixEpoch.AddMilliseconds(request.ToTimestamp))
                        .Select(bar => ToProto(bar, request.Period)));
                    Connection.Send(response, id);
                    return true;
                case ProtoSubscribeTrendbarsReq subscribe:
                    lock (_spotLock)
                    {
                        _barSubscriptions.Add((subscribe.SymbolId, subscribe.Period));
                    }
                    return true;
                case ProtoUnsubscribeTrendbarsReq unsubscribe:
                    lock (_spotLock)
                    {
                        _barSubscriptions.Remove((unsubscribe.SymbolId, unsubscribe.Period));
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The bars open now of the symbol's subscribed periods.</summary>
        private IEnumerable<ProtoTrendbar> LiveBarsOf(long symbolId)
        {
            ProtoTrendbarPeriod[] periods;
            lock (_spotLock)
            {
                periods = _barSubscriptions.Where(s => s.SymbolId == symbolId).Select(s => s.Period).ToArray();
            }
            return periods.Select(period => ToProto(State.CurrentBar(symbolId, period), period)).ToArray();
        }

        private static ProtoTrendbar ToProto(Bar bar, ProtoTrendbarPeriod period)
        {
            var low = ToWire(bar.Low);
            return new ProtoTrendbar
            {
                Volume = bar.Volume,
                Period = period,
                Low = (long)low,
                DeltaOpen = ToWire(bar.Open) - low,
                DeltaClose = ToWire(bar.Close) - low,
                DeltaHigh = ToWire(bar.High) - low,
                UtcTimestampInMinutes = (uint)((bar.Time - DateTime.UnixEpoch).TotalMinutes)
            };
        }
    }
}
