/*
 * A trade command that acts on an existing position.
 */
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading
{
    public interface IAffectingPositionVolumeCommand : ITradeCommand
    {
        IPosition Position { get; }
    }
}
