/*
 * Declares a published price target for a symbol: resistance and support levels around a pivot, a
 * story, a term and a publish time. It also checks whether stop loss, take profit or the target
 * itself apply at given prices.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;

namespace Common.Domain.Targets
{
    public interface ITarget : IReadyStatusProvider
    {
        decimal[] ResistanceLevels { get; }

        decimal[] SupportLevels { get; }

        decimal Pivot { get; }

        string SymbolAlias { get; }

        string ImageUrl { get; }

        TargetTerm Term { get; }

        DateTime UtcPublishTime { get; }

        ITargetStory Story { get; }

        event Action Updated;

        bool? IsRising { get; }
        decimal? TargetPrice { get; }

        void Update(ITargetData targetData);

        TradeSide TradeSide { get; }

        /// <summary>
        /// Bid and ask are nullable, so callers can ask these checks before both quotes are known.
        /// </summary>
        bool IsStopLossEnabled(decimal? bid, decimal? ask);

        bool IsTakeProfitEnabled(decimal? bid, decimal? ask);

        bool IsValid(decimal? bid, decimal? ask);
    }
}
