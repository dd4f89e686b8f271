/*
 * Creates TickBarAggregator instances and refuses the one-tick period, since a bar of one tick is
 * a single quote.
 */
using System;
using Common.Domain.ChartSource;
using Common.Domain.TrendBars;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    [Export(InstanceKind.Single, typeof(ITickBarAggregatorFactory))]
    public class TickBarAggregatorFactory : ITickBarAggregatorFactory
    {
        public ITickBarAggregator Create(TickFramePeriod tickFramePeriod, TrendBar initialLiveTickBar)
        {
            // T1 throws NotSupportedException. TicksSourceOrigin uses T1 for raw ticks and does
            // not go through an aggregator.
            if (tickFramePeriod.Value == TickBarVolume.T1)
            {
                throw new NotSupportedException();
            }

            return new TickBarAggregator(tickFramePeriod, initialLiveTickBar);
        }
    }
}
