/*
 * Chooses the next tutorial step from the sign of a position's net profit, so the tutorial text
 * follows whether the trade is currently winning or losing.
 */
using Common.Domain.Trading.Positions;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Extensions
{
    public static class PositionExtensions
    {
        /// <summary>
        /// Only a strictly positive net profit gives LetsRealizeProfit; a profit of exactly zero is
        /// treated like a loss and gives RealizeOurLoss.
        /// </summary>
        public static TutorialStep GetAfterWaitingTutorialStep(this IPosition position)
        {
            if (position.Profits.NetProfit > 0)
            {
                return TutorialStep.LetsRealizeProfit;
            }
            return TutorialStep.RealizeOurLoss;
        }
        
        /// <summary>
        /// Positive net profit gives LetsRealizeProfit. Zero or negative gives TapXToClosePosition.
        /// </summary>
        public static TutorialStep GetClosingPositionTutorialStep(this IPosition position)
        {
            if (position.Profits.NetProfit > 0)
            {
                return TutorialStep.LetsRealizeProfit;
            }
            return TutorialStep.TapXToClosePosition;
        }
    }
}
