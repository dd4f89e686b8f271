/*
 * Immutable pair of a trend-bar source result and a flag telling whether that result opened a new
 * bar.
 */
namespace Common.Infrastructure.Server.ChartSource
{
	using Common.Domain.ChartSource;

    public class AggregateResult : IAggregateResult
	{
		public AggregateResult(TrendBarsSourceData result, bool isNewBar)
		{
			IsNewBar = isNewBar;
			Result = result;
		}

		public bool IsNewBar { get; }
		public TrendBarsSourceData Result { get; }
	}
}
