/*
 * Chooses the origin implementation for a frame period by its runtime type and builds it through
 * an injected constructor delegate. Renko, range, tick and time periods each get their own origin.
 * A one-tick tick period is served by the raw tick origin instead of tick bars. A time frame the
 * server cannot supply directly is built over a repository token for the time frame it derives
 * from, and any other period type throws.
 */
namespace Common.Infrastructure.Server.ChartSource
{
	using System;
	using Common.Domain.Chart.ChartSource;
	using Common.Domain.ChartFrames;
	using Common.Infrastructure.Server.ChartSource.CustomTimeBars;
	using Common.Infrastructure.Server.ChartSource.RangeBars;
	using Common.Infrastructure.Server.ChartSource.RenkoBars;
	using Common.Infrastructure.Server.ChartSource.ServerTimeBars;
	using Common.Infrastructure.Server.ChartSource.TickBars;
	using Common.Infrastructure.Server.ChartSource.Ticks;
	using Core.Container.Attributes;

	[Export(InstanceKind.Single, typeof(IChartSourceOriginFactory))]
    public class ChartSourceOriginFactory : IChartSourceOriginFactory
	{
		private readonly Func<IChartSourceToken, ChartFramePeriod, CustomTimeBarsSourceOrigin> _customTimeBarsSourceOriginFactory;
		private readonly Func<string, ChartFramePeriod, RangeBarsSourceOrigin> _rangeBarsSourceOriginFactory;
		private readonly Func<string, ChartFramePeriod, RenkoBarsSourceOrigin> _renkoBarsSourceOriginFactory;
		private readonly Func<string, ChartFramePeriod, ServerTimeBarsSourceOrigin> _serverTimeBarsSourceOriginFactory;
		private readonly Func<string, ChartFramePeriod, TickBarsSourceOrigin> _tickBarsSourceOriginFactory;
		private readonly Func<string, TicksSourceOrigin> _ticksSourceOriginFactory;

		public ChartSourceOriginFactory(Func<string, ChartFramePeriod, ServerTimeBarsSourceOrigin> serverTimeBarsSourceOriginFactory,
			Func<IChartSourceToken, ChartFramePeriod, CustomTimeBarsSourceOrigin> customTimeBarsSourceOriginFactory,
			Func<string, TicksSourceOrigin> ticksSourceOriginFactory,
			Func<string, ChartFramePeriod, TickBarsSourceOrigin> tickBarsSourceOriginFactory,
			Func<string, ChartFramePeriod, RenkoBarsSourceOrigin> renkoBarsSourceOriginFactory,
			Func<string, ChartFramePeriod, RangeBarsSourceOrigin> rangeBarsSourceOriginFactory)
		{
			_serverTimeBarsSourceOriginFactory = serverTimeBarsSourceOriginFactory;
			_customTimeBarsSourceOriginFactory = customTimeBarsSourceOriginFactory;
			_ticksSourceOriginFactory = ticksSourceOriginFactory;
			_tickBarsSourceOriginFactory = tickBarsSourceOriginFactory;
			_renkoBarsSourceOriginFactory = renkoBarsSourceOriginFactory;
			_rangeBarsSourceOriginFactory = rangeBarsSourceOriginFactory;
		}

		public IChartSourceOrigin Create(string symbolName, ChartFramePeriod framePeriod, IChartSourceRepository chartSourceRepository)
		{
			// A switch takes the first matching arm, so the one-tick and server-supported arms
			// must stay above the general tick and time arms.
			switch (framePeriod)
			{
				case RenkoFramePeriod renkoFrame:
					return _renkoBarsSourceOriginFactory(symbolName, renkoFrame);
				case RangeFramePeriod renkoFrame:
					return _rangeBarsSourceOriginFactory(symbolName, renkoFrame);
				// T1 means a bar per tick, which is the same as raw ticks, so no aggregation
				// origin is built.
				case TickFramePeriod { Value: Common.Domain.TickCharts.TickBarVolume.T1 }:
					return _ticksSourceOriginFactory(symbolName);
				case TickFramePeriod tickFrame:
					return _tickBarsSourceOriginFactory(symbolName, tickFrame);
				case TimeFramePeriod frame when frame.IsSupportedDirectlyByServer():
					return _serverTimeBarsSourceOriginFactory(symbolName, frame);
				case TimeFramePeriod frame:
					// The repository hands out a token on the origin for the time frame returned
					// by GetActualTimeFrame; the custom origin gets that token together with the
					// requested frame.
					var token = chartSourceRepository.CreateToken(symbolName, ChartFramePeriod.FromTimeFrame(frame.GetActualTimeFrame()));
					return _customTimeBarsSourceOriginFactory(token, frame);
				default:
					// Period types not matched above end up here, so a new frame period kind needs
					// its own arm.
					throw new ArgumentOutOfRangeException(nameof(framePeriod));
			}
		}
	}
}
