/*
 * Declares the position data that margin and profit calculations read: volume or stake, size,
 * entry and estimated close prices, swap, commissions, pip position, margin rate, leverage and
 * current profits.
 */
using Common.Domain.Sizes;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Trade.Calculations
{
    public interface IPositionForCalculation : IDomainObjectWithId, IId, IMarginInfo
    {
        decimal Volume { get; }

        decimal? Stake { get; }
        Size Size { get; }
        decimal EntryPrice { get; }
        decimal? EstimatedClosePrice { get; }

        decimal Swap { get; }
        Commissions Commissions { get; }

        int SymbolPipPosition { get; }

        decimal MarginRate { get; }
        decimal Leverage { get; }

        bool IsInvestment { get; }

        IPositionProfits Profits { get; }

        /// <summary>
        /// Nullable, so callers must handle a missing quote-to-deposit conversion rate.
        /// </summary>
        decimal? GetQuoteToDepositConversionRate();
    }
}
