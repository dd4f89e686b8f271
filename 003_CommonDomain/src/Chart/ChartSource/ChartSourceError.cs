/*
 * Immutable chart-source error that pairs an error type with an optional description, which
 * defaults to null.
 */
namespace Common.Domain.Chart.ChartSource
{
	public class ChartSourceError : IChartSourceError
	{
		public ChartSourceError(ChartSourceErrorType type, string description = default)
		{
			Type = type;
			Description = description;
		}

		public ChartSourceErrorType Type { get; }

		public string Description { get; }
	}
}
