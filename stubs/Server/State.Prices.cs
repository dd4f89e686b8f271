using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>A bid/ask of a symbol at a moment of the walk.</summary>
    public sealed record Quote(long SymbolId, decimal Bid, decimal Ask, DateTime Time);

    /// <summary>A trend bar of bid prices: open time, open, high, low, close, ticks in it.</summary>
    public sealed record Bar(DateTime Time, decimal Open, decimal High, decimal Low, decimal Close, long Volume);

    /// <summary>
    /// Prices: a seeded random walk per symbol, the same at the same time for the same seed (data's PriceSeed). The
    /// walk is built in three levels in log-price around the symbol's base price: day opens (each day's noise, pulled
    /// back towards the base), minutes bridged between day opens, ticks of 500 ms bridged between minute opens. The walk is the bid; the ask adds the
    /// spread. <see cref="QuoteChanged"/> is raised every 500 ms for each symbol whose price moved, once anyone listens.
    /// </summary>
    public sealed partial class State
    {
        public const int TickMilliseconds = 500;
        private const int TicksPerMinute = 60000 / TickMilliseconds;
        private const int MinutesPerDay = 1440;
        /// <summary>The walk's history reaches this far back.</summary>
        private static readonly TimeSpan History = TimeSpan.FromDays(730);
        /// <summary>Days of noise a day open remembers, and the share of the distance to the base price it gives back a day.</summary>
        private const int DayMemory = 250;
        private const double DayReversion = 0.02;

        private readonly object _pricesLock = new();
        private readonly Dictionary<(long, int), double> _dayOpens = new();
        private readonly Dictionary<(long, int), DayOfWalk> _days = new();
        private readonly Dictionary<long, (decimal Bid, decimal Ask)> _lastQuotes = new();
        private Timer _ticker;
        private Action<long, decimal, decimal> _quoteChanged;

        /// <summary>Raised (symbol id, bid, ask) every 500 ms for each symbol whose price moved; on a timer thread.</summary>
        public event Action<long, decimal, decimal> QuoteChanged
        {
            add
            {
                lock (_pricesLock)
                {
                    _quoteChanged += value;
                    _ticker ??= new Timer(_ => Tick(), null, TickMilliseconds, TickMilliseconds);
                }
            }
            remove
            {
                lock (_pricesLock)
                {
                    _quoteChanged -= value;
                }
            }
        }

        public Symbol SymbolById(long symbolId) => Data.Symbols.FirstOrDefault(s => s.SymbolId == symbolId);

        public Symbol SymbolByName(string name) =>
            Data.Symbols.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The symbol's bid and ask now; null for an unknown symbol.</summary>
        public Quote QuoteOf(long symbolId) => QuoteAt(symbolId, DateTime.UtcNow);

        /// <summary>The symbol's bid and ask at a moment (of the 500 ms tick it falls in); null for an unknown symbol.</summary>
        public Quote QuoteAt(long symbolId, DateTime time)
        {
            var symbol = SymbolById(symbolId);
            if (symbol == null)
            {
                return null;
            }
            var tick = TickIndex(time);
            double x;
            lock (_pricesLock)
            {
                x = TickValue(symbol, tick);
            }
            var bid = PriceOf(symbol, x);
            return new Quote(symbolId, bid, Math.Round(bid + symbol.Spread, symbol.Digits), TimeOfTick(tick));
        }

        /// <summary>
        /// Bid bars of the period opening from <paramref name="from"/> to <paramref name="to"/> (and before now); the
        /// last one, if it is open now, runs up to the current tick.
        /// </summary>
        public Bar[] Bars(long symbolId, ProtoTrendbarPeriod period, DateTime from, DateTime to)
        {
            var symbol = SymbolById(symbolId);
            if (symbol == null)
            {
                return Array.Empty<Bar>();
            }
            var now = DateTime.UtcNow;
            var earliest = now - History;
            from = from < earliest ? earliest : from;
            to = to > now ? now : to;
            var bars = new List<Bar>();
            var start = BarStart(period, from);
            if (start < from)
            {
                start = NextBarStart(period, start);
            }
            lock (_pricesLock)
            {
                for (; start <= to; start = NextBarStart(period, start))
                {
                    bars.Add(BarOf(symbol, start, NextBarStart(period, start), now, IsFine(period)));
                }
            }
            return bars.ToArray();
        }

        /// <summary>The bar of the period open now (up to the current tick); null for an unknown symbol.</summary>
        public Bar CurrentBar(long symbolId, ProtoTrendbarPeriod period)
        {
            var symbol = SymbolById(symbolId);
            if (symbol == null)
            {
                return null;
            }
            var now = DateTime.UtcNow;
            var start = BarStart(period, now);
            lock (_pricesLock)
            {
                return BarOf(symbol, start, NextBarStart(period, start), now, IsFine(period));
            }
        }

        /// <summary>The first moment of the bar of the period that holds <paramref name="time"/>.</summary>
        public static DateTime BarStart(ProtoTrendbarPeriod period, DateTime time)
        {
            time = DateTime.SpecifyKind(time, DateTimeKind.Utc);
            switch (period)
            {
                case ProtoTrendbarPeriod.MN1:
                    return new DateTime(time.Year, time.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                case ProtoTrendbarPeriod.W1:
                    return time.Date.AddDays(-(int)time.DayOfWeek);
                default:
                    var minutes = MinutesOf(period);
                    var sinceEpoch = (long)(time - DateTime.UnixEpoch).TotalMinutes;
                    return DateTime.UnixEpoch.AddMinutes(sinceEpoch - sinceEpoch % minutes);
            }
        }

        public static DateTime NextBarStart(ProtoTrendbarPeriod period, DateTime start) => period switch
        {
            ProtoTrendbarPeriod.MN1 => start.AddMonths(1),
            ProtoTrendbarPeriod.W1 => start.AddDays(7),
            _ => start.AddMinutes(MinutesOf(period))
        };

        private static bool IsFine(ProtoTrendbarPeriod period) => period < ProtoTrendbarPeriod.H1;

        private static int MinutesOf(ProtoTrendbarPeriod period) => period switch
        {
            ProtoTrendbarPeriod.M1 => 1,
            ProtoTrendbarPeriod.M2 => 2,
            ProtoTrendbarPeriod.M3 => 3,
            ProtoTrendbarPeriod.M4 => 4,
            ProtoTrendbarPeriod.M5 => 5,
            ProtoTrendbarPeriod.M10 => 10,
            ProtoTrendbarPeriod.M15 => 15,
            ProtoTrendbarPeriod.M30 => 30,
            ProtoTrendbarPeriod.H1 => 60,
            ProtoTrendbarPeriod.H4 => 240,
            ProtoTrendbarPeriod.H12 => 720,
            ProtoTrendbarPeriod.D1 => MinutesPerDay,
            ProtoTrendbarPeriod.W1 => 7 * MinutesPerDay,
            _ => MinutesPerDay
        };

        private void Tick()
        {
            var now = DateTime.UtcNow;
            var moved = new List<(long, decimal, decimal)>();
            Action<long, decimal, decimal> handlers;
            lock (_pricesLock)
            {
                handlers = _quoteChanged;
            }
            foreach (var symbol in Data.Symbols)
            {
                var quote = QuoteAt(symbol.SymbolId, now);
                lock (_pricesLock)
                {
                    if (_lastQuotes.TryGetValue(symbol.SymbolId, out var last) && last == (quote.Bid, quote.Ask))
                    {
                        continue;
                    }
                    _lastQuotes[symbol.SymbolId] = (quote.Bid, quote.Ask);
                }
                moved.Add((symbol.SymbolId, quote.Bid, quote.Ask));
            }
            foreach (var (symbolId, bid, ask) in moved)
            {
                try
                {
                    handlers?.Invoke(symbolId, bid, ask);
                }
                catch (Exception e)
                {
                    Program.Log($"[prices] a quote listener failed: {e.Message}");
                }
            }
        }

        /// <summary>
        /// A bar from the walk. Bars under an hour, and any bar over today's minutes, take each minute's high and low from
        /// its ticks (the day's high and low never fall); longer ones take them from the minute opens of past days (cheap
        /// over months). The minute open now always adds its ticks up to now.
        /// </summary>
        private Bar BarOf(Symbol symbol, DateTime start, DateTime end, DateTime now, bool fine)
        {
            var lastTick = TickIndex(now);
            var firstMinute = MinuteIndex(start);
            var endMinute = MinuteIndex(end);
            var nowMinute = FloorDiv(lastTick, TicksPerMinute);
            var today = FloorDiv(nowMinute, MinutesPerDay);
            double open = MinuteOpen(symbol, firstMinute), high = open, low = open, close = open;
            long volume = 0;
            var minute = firstMinute;
            while (minute < endMinute && minute < nowMinute)
            {
                var day = FloorDiv(minute, MinutesPerDay);
                var dayStart = (long)day * MinutesPerDay;
                var walk = Day(symbol, day);
                if (!fine && minute == dayStart && endMinute >= dayStart + MinutesPerDay && nowMinute >= dayStart + MinutesPerDay)
                {
                    high = Math.Max(high, walk.DayHigh);
                    low = Math.Min(low, walk.DayLow);
                    close = walk.Open[MinutesPerDay];
                    volume += (long)MinutesPerDay * TicksPerMinute;
                    minute += MinutesPerDay;
                    continue;
                }
                var index = (int)(minute - dayStart);
                if (fine || day == today)
                {
                    var ticks = Ticks(symbol, day, walk);
                    high = Math.Max(high, ticks.High[index]);
                    low = Math.Min(low, ticks.Low[index]);
                }
                close = walk.Open[index + 1];
                high = Math.Max(high, close);
                low = Math.Min(low, close);
                volume += TicksPerMinute;
                minute++;
            }
            if (minute < endMinute && minute == nowMinute)
            {
                var path = TickPath(symbol, minute);
                var ticks = (int)(lastTick - minute * TicksPerMinute);
                for (var k = 0; k <= ticks; k++)
                {
                    high = Math.Max(high, path[k]);
                    low = Math.Min(low, path[k]);
                }
                close = path[ticks];
                volume += ticks + 1;
            }
            return new Bar(start, PriceOf(symbol, open), PriceOf(symbol, high), PriceOf(symbol, low), PriceOf(symbol, close), Math.Max(volume, 1));
        }

        private decimal PriceOf(Symbol symbol, double x) =>
            Math.Round(symbol.BasePrice * (decimal)Math.Exp(x), symbol.Digits);

        private static long TickIndex(DateTime time) =>
            (long)Math.Floor((DateTime.SpecifyKind(time, DateTimeKind.Utc) - DateTime.UnixEpoch).TotalMilliseconds / TickMilliseconds);

        private static DateTime TimeOfTick(long tick) => DateTime.UnixEpoch.AddMilliseconds(tick * TickMilliseconds);

        private static long MinuteIndex(DateTime time) =>
            (long)Math.Floor((DateTime.SpecifyKind(time, DateTimeKind.Utc) - DateTime.UnixEpoch).TotalMinutes);

        private static int FloorDiv(long value, int divisor) => (int)Math.Floor((double)value / divisor);

        private double TickValue(Symbol symbol, long tick)
        {
            var minute = FloorDiv(tick, TicksPerMinute);
            return TickPath(symbol, minute)[(int)(tick - (long)minute * TicksPerMinute)];
        }

        private double MinuteOpen(Symbol symbol, long minute)
        {
            var day = FloorDiv(minute, MinutesPerDay);
            return Day(symbol, day).Open[(int)(minute - (long)day * MinutesPerDay)];
        }

        /// <summary>The walk's 121 tick values of a minute, from its open to the next minute's open.</summary>
        private double[] TickPath(Symbol symbol, long minute) =>
            TickPath(symbol, minute, MinuteOpen(symbol, minute), MinuteOpen(symbol, minute + 1));

        private double[] TickPath(Symbol symbol, long minute, double open, double next)
        {
            var sigma = symbol.DailyVolatility / Math.Sqrt(MinutesPerDay) / Math.Sqrt(TicksPerMinute);
            return Bridge(symbol, 3, minute * TicksPerMinute, TicksPerMinute, open, next, sigma);
        }

        /// <summary>
        /// Log-price of the day's first minute (days counted from 1970-01-01): each day moves by its own noise and is
        /// pulled back a little towards the base price, so the walk stays near it (a sum of past noises, fading).
        /// </summary>
        private double DayOpen(Symbol symbol, int day)
        {
            if (_dayOpens.TryGetValue((symbol.SymbolId, day), out var known))
            {
                return known;
            }
            double x = 0, weight = 1;
            for (var back = 1; back <= DayMemory; back++, weight *= 1 - DayReversion)
            {
                x += weight * symbol.DailyVolatility * Normal(symbol, 1, day - back);
            }
            _dayOpens[(symbol.SymbolId, day)] = x;
            return x;
        }

        private DayOfWalk Day(Symbol symbol, int day)
        {
            if (_days.TryGetValue((symbol.SymbolId, day), out var known))
            {
                return known;
            }
            if (_days.Count > 20000)
            {
                _days.Clear();
            }
            var sigma = symbol.DailyVolatility / Math.Sqrt(MinutesPerDay);
            var open = Bridge(symbol, 2, (long)day * MinutesPerDay, MinutesPerDay, DayOpen(symbol, day), DayOpen(symbol, day + 1), sigma);
            var walk = new DayOfWalk { Open = open, DayHigh = open.Max(), DayLow = open.Min() };
            _days[(symbol.SymbolId, day)] = walk;
            return walk;
        }

        /// <summary>Each minute's high and low over its ticks (computed once per day when first needed).</summary>
        private DayOfWalk Ticks(Symbol symbol, int day, DayOfWalk walk)
        {
            if (walk.High != null)
            {
                return walk;
            }
            var high = new double[MinutesPerDay];
            var low = new double[MinutesPerDay];
            for (var m = 0; m < MinutesPerDay; m++)
            {
                var path = TickPath(symbol, (long)day * MinutesPerDay + m, walk.Open[m], walk.Open[m + 1]);
                high[m] = path.Max();
                low[m] = path.Min();
            }
            walk.Low = low;
            walk.High = high;
            return walk;
        }

        /// <summary>
        /// A random walk of <paramref name="steps"/> steps pinned at both ends (a bridge): point k is the straight line
        /// from <paramref name="start"/> to <paramref name="end"/> plus the walk's sum to k less k/steps of its total.
        /// </summary>
        private double[] Bridge(Symbol symbol, int level, long firstIndex, int steps, double start, double end, double sigma)
        {
            var sums = new double[steps + 1];
            for (var k = 1; k <= steps; k++)
            {
                sums[k] = sums[k - 1] + sigma * Normal(symbol, level, firstIndex + k - 1);
            }
            var points = new double[steps + 1];
            for (var k = 0; k <= steps; k++)
            {
                var share = (double)k / steps;
                points[k] = start + share * (end - start) + sums[k] - share * sums[steps];
            }
            return points;
        }

        /// <summary>A standard-normal-like number fixed by the seed, the symbol, the level and the index.</summary>
        private double Normal(Symbol symbol, int level, long index)
        {
            var z = (ulong)Data.PriceSeed * 0x9E3779B97F4A7C15UL ^ (ulong)symbol.SymbolId * 0xBF58476D1CE4E5B9UL
                    ^ (ulong)level * 0x94D049BB133111EBUL ^ (ulong)index * 0x2545F4914F6CDD1DUL;
            z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
            z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
            z ^= z >> 31;
            // Sum of four uniforms (16 bits each), centred and scaled to variance 1.
            var sum = (z & 0xFFFF) + ((z >> 16) & 0xFFFF) + ((z >> 32) & 0xFFFF) + (z >> 48);
            return (sum / 65535.0 - 2.0) * Math.Sqrt(3.0);
        }

        private sealed class DayOfWalk
        {
            public double[] Open;
            public double DayHigh;
            public double DayLow;
            public double[] High;
            public double[] Low;
        }
    }
}
