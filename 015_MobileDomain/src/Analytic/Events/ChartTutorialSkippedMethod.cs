/*
 * Ways a chart tutorial can be left without finishing, recorded for analytics.
 */
namespace Mobile.Domain.Analytic.Events
{
	public enum ChartTutorialSkippedMethod
	{
		Postponed,
		Canceled,
		Skipped
	}
}
