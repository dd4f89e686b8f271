/*
 * Creates a calculated-values value source for one given position.
 */
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources
{
    public interface IPositionSpotValuesValueSourceFactory
    {
        IPositionCalculatedValuesValueSource Create(IPosition position);
    }
}
