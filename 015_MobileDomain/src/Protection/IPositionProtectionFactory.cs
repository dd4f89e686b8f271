/*
 * Builds stop-loss or take-profit protections for a position.
 */
using Common.Domain.Trading.Positions;

namespace Mobile.Domain.Protection
{
    public interface IPositionProtectionFactory
    {
        IPositionProtection CreateStopLossProtection(IPosition position);
        IPositionProtection CreateTakeProfitProtection(IPosition position);
    }
}
