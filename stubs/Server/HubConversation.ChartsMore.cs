using System.Globalization;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>
    /// The chart's analyses on the hub: Trading Central targets (ProtoCIDGetTradingCentralReq, 004
    /// TargetLoader) and Autochartist patterns (ProtoCIDGetAutochartistReq, 013 AutochartistLoader). A symbol is
    /// asked for by its alias, which the trading server gives as the symbol's name. Both are computed from the
    /// price walk's bars: the targets are the classic pivot levels of the last finished day (intraday) or week
    /// (long term); the pattern is the regression channel of the last 48 hourly bars. Also the client's country
    /// (ProtoCHGeoIpCountryReq), which the watchlist the chart is opened from waits for.
    /// </summary>
    public sealed partial class HubConversation
    {
        private const int ChannelBars = 48;

        private bool ServeChartsMore(object message, string id)
        {
            switch (message)
            {
                case ProtoCHGeoIpCountryReq:
                    // The popular-markets watchlist (and so every symbol row, the way to the chart) waits for the
                    // client's country. The client talks to the loopback address, which lies in no country: the
                    // app then falls back to its default popular list.
                    Connection.Send(new ProtoCHGeoIpCountryRes { IpAddress = Settings.Address.ToString() }, id);
                    return true;
                case ProtoCIDGetTradingCentralReq targets:
                    var targetsRes = new ProtoCIDGetTradingCentralRes();
                    foreach (var alias in targets.Symbol.Distinct())
                    {
                        var symbol = State.SymbolByName(alias);
                        if (symbol != null)
                        {
                            targetsRes.Data.Add(TradingCentral(symbol, alias, targets.Term));
                        }
                    }
                    Connection.Send(targetsRes, id);
                    return true;
                case ProtoCIDGetAutochartistReq patterns:
                    var patternsRes = new ProtoCIDGetAutochartistRes();
                    foreach (var alias in patterns.Symbol.Distinct())
                    {
                        var symbol = State.SymbolByName(alias);
                        var pattern = symbol == null ? null : Channel(symbol, alias);
                        if (pattern != null)
                        {
                            patternsRes.Pattern.Add(pattern);
                        }
                    }
                    Connection.Send(patternsRes, id);
                    return true;
                default:
                    return false;
            }
        }

        private ProtoCIDTradingCentral TradingCentral(Symbol symbol, string alias, ProtoCIDAnalyticalDataTargetTerm term)
        {
            var period = term == ProtoCIDAnalyticalDataTargetTerm.Long ? ProtoTrendbarPeriod.W1 : ProtoTrendbarPeriod.D1;
            var current = State.BarStart(period, DateTime.UtcNow);
            var previousBars = State.Bars(symbol.SymbolId, period, current.AddDays(-14), current.AddTicks(-1));
            var last = previousBars.Length > 0 ? previousBars[^1] : State.CurrentBar(symbol.SymbolId, period);
            double high = (double)last.High, low = (double)last.Low, close = (double)last.Close;
            var pivot = (high + low + close) / 3;
            double Round(double value) => Math.Round(value, symbol.Digits);
            var res = new ProtoCIDTradingCentral
            {
                Symbol = alias,
                Term = term,
                Timestamp = new DateTimeOffset(current).ToUnixTimeMilliseconds(),
                Pivot = Round(pivot),
                Resistance1 = Round(2 * pivot - low),
                Resistance2 = Round(pivot + (high - low)),
                Resistance3 = Round(high + 2 * (pivot - low)),
                Support1 = Round(2 * pivot - high),
                Support2 = Round(pivot - (high - low)),
                Support3 = Round(low - 2 * (high - pivot))
            };
            var quote = State.QuoteOf(symbol.SymbolId);
            double bid = (double)quote.Bid, ask = (double)quote.Ask;
            string F(double value) => value.ToString("F" + symbol.Digits, CultureInfo.InvariantCulture);
            var span = term == ProtoCIDAnalyticalDataTargetTerm.Long ? "medium term" : "intraday";
            var up = bid >= pivot;
            // The pivot is given as the level the preference holds on: the first support when the price is above it
            // (targets are the resistances), the first resistance when below (targets are the supports).
            if (up)
            {
                (res.Support1, res.Support2, res.Support3) = (res.Pivot, res.Support1, res.Support2);
            }
            else
            {
                (res.Resistance1, res.Resistance2, res.Resistance3) = (res.Pivot, res.Resistance1, res.Resistance2);
            }
            // The targets lie ahead of the price (a buy's above the ask, a sell's under the bid): a level it has passed gives
            // way to the next one, a step of the range further.
            var step = Round(Math.Max(high - low, Math.Pow(10, -symbol.Digits)));
            while (up ? res.Resistance1 <= ask : res.Support1 >= bid)
            {
                if (up)
                    (res.Resistance1, res.Resistance2, res.Resistance3) = (res.Resistance2, res.Resistance3, Round(res.Resistance3 + step));
                else
                    (res.Support1, res.Support2, res.Support3) = (res.Support2, res.Support3, Round(res.Support3 - step));
            }
            res.Title = up
                ? $"{alias} ({span}): the upside prevails as long as {F(res.Pivot)} is support"
                : $"{alias} ({span}): the downside prevails as long as {F(res.Pivot)} is resistance";
            res.Summary = up
                ? $"Our preference: long positions above {F(res.Pivot)} with targets at {F(res.Resistance1)} & {F(res.Resistance2)} in extension."
                : $"Our preference: short positions below {F(res.Pivot)} with targets at {F(res.Support1)} & {F(res.Support2)} in extension.";
            res.Paragraph.Add(up
                ? $"Alternative scenario: below {F(res.Pivot)}, expect {F(res.Support2)} and {F(res.Support3)}."
                : $"Alternative scenario: above {F(res.Pivot)}, look for {F(res.Resistance2)} and {F(res.Resistance3)}.");
            res.Paragraph.Add($"The pivot point is at {F(res.Pivot)} (last {(period == ProtoTrendbarPeriod.W1 ? "week" : "day")}: high {F(high)}, low {F(low)}, close {F(close)}).");
            return res;
        }

        private ProtoCIDAutochartist Channel(Symbol symbol, string alias)
        {
            var now = DateTime.UtcNow;
            var bars = State.Bars(symbol.SymbolId, ProtoTrendbarPeriod.H1, now.AddHours(-ChannelBars - 1), now);
            if (bars.Length < 3)
            {
                return null;
            }
            // Least-squares line through the closes; the channel is that line widened to hold every high and low.
            var n = bars.Length;
            double sumX = 0, sumY = 0, sumXY = 0, sumXX = 0;
            for (var i = 0; i < n; i++)
            {
                var y = (double)bars[i].Close;
                sumX += i; sumY += y; sumXY += i * y; sumXX += (double)i * i;
            }
            var slope = (n * sumXY - sumX * sumY) / (n * sumXX - sumX * sumX);
            var intercept = (sumY - slope * sumX) / n;
            double above = 0, below = 0;
            for (var i = 0; i < n; i++)
            {
                var line = intercept + slope * i;
                above = Math.Max(above, (double)bars[i].High - line);
                below = Math.Max(below, line - (double)bars[i].Low);
            }
            var lastClose = (double)bars[^1].Close;
            var direction = slope >= 0 ? 1 : -1;
            var width = above + below;
            double Round(double value) => Math.Round(value, symbol.Digits);
            var touches = bars.Count(b => (double)b.High - (intercept + slope * Array.IndexOf(bars, b)) > above * 0.8);
            var quality = (int)Math.Clamp(Math.Round(10 * Math.Abs(slope) * n / Math.Max(width, 1e-9)), 1, 10);
            return new ProtoCIDAutochartist
            {
                Symbol = alias,
                Type = ProtoCIDAutochartistType.Channel,
                Interval = 60,
                Url = new Uri(Settings.ProxyListUrl, $"/autochartist/{alias}/60").ToString(),
                PatternEndTime = new DateTimeOffset(bars[^1].Time).ToUnixTimeSeconds(),
                Direction = direction,
                Length = n,
                Pattern = direction > 0 ? "Channel Up" : "Channel Down",
                Trend = direction > 0 ? "Up" : "Down",
                Initialtrend = direction,
                Uniformity = Math.Clamp(touches, 1, 10),
                Breakout = 0,
                Quality = quality,
                Clarity = Math.Clamp(touches, 1, 10),
                Price = Round(lastClose),
                Predictionpricefrom = Round(lastClose),
                Target3 = Round(lastClose + direction * width * 0.382),
                Target5 = Round(lastClose + direction * width * 0.5),
                Target6 = Round(lastClose + direction * width * 0.618),
                Target7 = Round(lastClose + direction * width * 0.786),
                Target10 = Round(lastClose + direction * width),
                Target12 = Round(lastClose + direction * width * 1.272),
                Target16 = Round(lastClose + direction * width * 1.618)
            };
        }
    }
}
