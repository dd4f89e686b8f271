/*
 * Supplies fixed timing settings as one shared instance: a minimum delay of 5 milliseconds and a
 * maximum scheduled tick count of 2.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    [Export(InstanceKind.Single, typeof(IPositionRecalculationAggregationTimeProvider))]
    public class PositionRecalculationAggregationTimeProvider : IPositionRecalculationAggregationTimeProvider
    {
        public TimeSpan MinDelay { get; } = 5.Milliseconds();
        public int MaxScheduledTickCount { get; } = 2;
    }
}
