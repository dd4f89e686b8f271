/*
 * Represents one tradable symbol as a live object. The name is fixed at construction, bid and ask
 * start as NaN until SetBidAsk stores a quote, and almost every trading setting is read through
 * the Info object assigned later. RaiseTick publishes a tick event through the safe-execute
 * service, and the unrealized profit properties sum the matching open positions from the positions
 * provider. Info must be set before any Info-backed member is read, including the Digits-based
 * ToString, or a NullReferenceException follows. Obsolete members map the older whole-number
 * volume API onto the unit-based members.
 */
using dorlaTor.API;
using dorlaTor.API.Collections;
using dorlaTor.API.Internals;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using System;
using System.Linq;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbol : ISmallSymbol
    {
        public event Action<SymbolTickEventArgs> Tick;
        public string Name { get; }
        /// <summary>
        /// NaN means no quote has arrived yet, and SmallSymbols treats a NaN bid or ask as "no
        /// quotes". Because of that check, the default must stay NaN and not zero.
        /// </summary>
        public double Ask { get; private set; } = double.NaN;
        public double Bid { get; private set; } = double.NaN;
        public long Id => Info.Id;

        private readonly IPositionsProvider _positionsProvider;
        private readonly ISafeExecuteService _safeExecuteService;

        public SmallSymbol(string symbolName, IPositionsProvider positionsProvider, ISafeExecuteService safeExecuteService)
        {
            Name = symbolName;
            _positionsProvider = positionsProvider;
            _safeExecuteService = safeExecuteService;
        }

        /// <summary>
        /// Stays NaN until SetBidAsk has run, since NaN minus anything is NaN; with bid 1.1000 and
        /// ask 1.1002 it gives about 0.0002.
        /// </summary>
        public double Spread => Ask - Bid;
        /// <summary>
        /// Assigned from outside by SmallSymbolInfoController when settings arrive, and null until
        /// then. The controller uses that null to decide which symbols still need their settings
        /// loaded.
        /// </summary>
        public ISmallSymbolInfo Info { get; set; }
        public bool IsSubscribed { get; private set; }

        public string Description => Info.Description;
        public double PipSize => Info.PipSize;
        public int Digits => Info.Digits;
        public double TickSize => Info.TickSize;
        public double VolumeInUnitsMin => Info.VolumeInUnitsMin;
        public double VolumeInUnitsMax => Info.VolumeInUnitsMax;
        public double VolumeInUnitsStep => Info.VolumeInUnitsStep;
        public double PipValue => Info.PipValue;
        public double TickValue => Info.TickValue;
        public long LotSize => Info.LotSize;
        public IReadonlyList<LeverageTier> DynamicLeverage => Info.DynamicLeverage;
        public MarketHours MarketHours => Info.MarketHours;
        public int PipPosition => Info.PipPosition;
        public double PreciseLotSize => Info.PreciseLotSize;
        public System.Collections.Generic.IEnumerable<TimeSpanInterval> TradingIntervals => Info.TradingIntervals;
        public TimeSpan TimeTableBaseUtcOffset => Info.TimeTableBaseUtcOffset;

        public double NormalizeVolumeInUnits(double volume)
        {
            return Info.NormalizeVolumeInUnits(volume);
        }

        public double NormalizeVolumeInUnits(double volume, RoundingMode roundingMode)
        {
            return Info.NormalizeVolumeInUnits(volume, roundingMode);
        }

        public double QuantityToVolumeInUnits(double quantity)
        {
            return Info.QuantityToVolumeInUnits(quantity);
        }

        public double VolumeInUnitsToQuantity(double volume)
        {
            return Info.VolumeInUnitsToQuantity(volume);
        }

        /// <summary>
        /// Stores the quote and marks the symbol as subscribed. Within this class, this is the only
        /// member that moves Bid and Ask off NaN or sets IsSubscribed.
        /// </summary>
        public void SetBidAsk(double bid, double ask)
        {
            Bid = bid;
            Ask = ask;

            IsSubscribed = true;
        }

        /// <summary>
        /// The given prices go only into the event arguments: Bid and Ask stay unchanged here, and
        /// only SetBidAsk updates them. Handlers run under the safe-execute service with the label
        /// Symbol.Tick.
        /// </summary>
        public void RaiseTick(double bid, double ask)
        {
            var eventArgs = new SymbolTickEventArgs(Name, bid, ask, this);

            _safeExecuteService.Execute("Symbol.Tick", () => Tick.Raise(eventArgs));
        }

        public override string ToString()
        {
            return Name + " (Bid: " + Bid.Format(Digits) + ", Ask: " + Ask.Format(Digits) + ")";
        }

        /// <summary>
        /// Re-queries the provider on every read and sums NetProfit over each position whose
        /// SymbolName equals Name. With no matching position the sum is 0.
        /// </summary>
        public double UnrealizedNetProfit => _positionsProvider.GetPositions().Where(position => position.SymbolName == Name).Sum(position => position.NetProfit);

        public double UnrealizedGrossProfit => _positionsProvider.GetPositions().Where(position => position.SymbolName == Name).Sum(position => position.GrossProfit);

        [Obsolete]
        public string Code => Name;
        [Obsolete]
        public double PointSize => TickSize;
        [Obsolete]
        public long VolumeMin => (long)VolumeInUnitsMin;
        [Obsolete]
        public long VolumeMax => (long)VolumeInUnitsMax;
        [Obsolete]
        public long VolumeStep => (long)VolumeInUnitsStep;
        /// <summary>
        /// Rounds the first tier's leverage through RoundedLeverage; with no tiers, PreciseLeverage
        /// falls back to 1.
        /// </summary>
        [Obsolete]
        public int Leverage => PreciseLeverage.RoundedLeverage();
        [Obsolete]
        public double PreciseLeverage => DynamicLeverage.FirstOrDefault()?.Leverage ?? 1;
        [Obsolete]
        public long NormalizeVolume(double volume, RoundingMode roundingMode = RoundingMode.ToNearest)
        {
            // The cast to long drops any fraction of the normalized volume, unlike
            // QuantityToVolume, which rounds first.
            return (long)NormalizeVolumeInUnits(volume, roundingMode);
        }
        [Obsolete]
        public long QuantityToVolume(double quantity)
        {
            // Math.Round rounds half to even by default, so 1234.5 units becomes 1234 and 1235.5
            // becomes 1236.
            return (long)Math.Round(QuantityToVolumeInUnits(quantity));
        }
        [Obsolete]
        public double VolumeToQuantity(long volume)
        {
            return VolumeInUnitsToQuantity(volume);
        }
    }
}
