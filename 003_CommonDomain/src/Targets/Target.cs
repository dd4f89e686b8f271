using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Targets
{
    /// <summary>
    /// A target of one symbol and term, empty and not ready until the first Update. Levels are
    /// ordered from the pivot outwards: index 0 is the nearest level. The pivot stands on the
    /// support side of a rising target and on the resistance side of a falling one; the target
    /// price is then the nearest level on the other side.
    /// </summary>
    public class Target : ReadyStatusProviderBase, ITarget
    {
        public Target(string symbolAlias, TargetTerm term)
            : base(ThreadKind.NotImportant)
        {
            SymbolAlias = symbolAlias;
            Term = term;
        }

        public event Action Updated;

        public decimal[] ResistanceLevels { get; private set; } = new decimal[0];

        public decimal[] SupportLevels { get; private set; } = new decimal[0];

        public decimal Pivot { get; private set; }

        public string SymbolAlias { get; private set; }

        public string ImageUrl { get; private set; }

        public TargetTerm Term { get; }

        public DateTime UtcPublishTime { get; private set; }

        public ITargetStory Story { get; private set; }

        /// <summary>
        /// Null while there is no data or the pivot stands strictly between the nearest support
        /// and the nearest resistance.
        /// </summary>
        public bool? IsRising
        {
            get
            {
                if (SupportLevels.Length > 0 && Pivot <= SupportLevels.Max())
                {
                    return true;
                }

                if (ResistanceLevels.Length > 0 && Pivot >= ResistanceLevels.Min())
                {
                    return false;
                }

                return null;
            }
        }

        public decimal? TargetPrice
        {
            get
            {
                switch (IsRising)
                {
                    case true:
                        return ResistanceLevels.Where(level => level > Pivot).Select(level => (decimal?) level).Min();
                    case false:
                        return SupportLevels.Where(level => level < Pivot).Select(level => (decimal?) level).Max();
                    default:
                        return null;
                }
            }
        }

        public TradeSide TradeSide => IsRising == false ? TradeSide.Sell : TradeSide.Buy;

        public void Update(ITargetData targetData)
        {
            SymbolAlias = targetData.SymbolAlias;
            UtcPublishTime = targetData.UtcPublishTime;
            ResistanceLevels = targetData.ResistanceLevels ?? new decimal[0];
            SupportLevels = targetData.SupportLevels ?? new decimal[0];
            Pivot = targetData.Pivot;
            Story = targetData.Story;
            ImageUrl = targetData.ImageUrl;
            IsReady = true;
            Updated.Raise();
        }

        /// <summary>
        /// The pivot is the stop loss: it must still be on the losing side of the price the
        /// position would close at (bid for a buy, ask for a sell).
        /// </summary>
        public bool IsStopLossEnabled(decimal? bid, decimal? ask)
        {
            switch (IsRising)
            {
                case true:
                    return bid.HasValue && Pivot < bid.Value;
                case false:
                    return ask.HasValue && Pivot > ask.Value;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The target price is the take profit: it must still be ahead of the price the position
        /// would open at (ask for a buy, bid for a sell).
        /// </summary>
        public bool IsTakeProfitEnabled(decimal? bid, decimal? ask)
        {
            var targetPrice = TargetPrice;
            if (!targetPrice.HasValue)
            {
                return false;
            }

            switch (IsRising)
            {
                case true:
                    return ask.HasValue && targetPrice.Value > ask.Value;
                case false:
                    return bid.HasValue && targetPrice.Value < bid.Value;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Valid while the price is between the pivot and the target price.
        /// </summary>
        public bool IsValid(decimal? bid, decimal? ask)
        {
            return IsStopLossEnabled(bid, ask) && IsTakeProfitEnabled(bid, ask);
        }
    }
}
