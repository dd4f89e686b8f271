/*
 * Narrows a protection to one tied to a position.
 */
using Common.Domain.Trading.Positions;

namespace Mobile.Domain.Protection
{
    public interface IPositionProtection : IProtection
    {
        IPosition Position { get; }
    }
}
