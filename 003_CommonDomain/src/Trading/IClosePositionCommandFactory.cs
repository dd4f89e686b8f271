/*
 * Builds a close command from partial close parameters.
 */
using Common.Domain.Trading.Parameters;

namespace Common.Domain.Trading
{
    public interface IClosePositionCommandFactory
    {
        IClosePositionCommand Create(PartialClosePositionParameter parameter);
    }
}
