/*
 * A per-dependency value source of calculated values that also exposes its position and can be
 * disposed.
 */
using System;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources
{
    public interface IPositionCalculatedValuesValueSource : IValueSourcePerDependency<IPositionCalculatedValues>, IDisposable
    {
        IPosition Position { get; }
    }
}
