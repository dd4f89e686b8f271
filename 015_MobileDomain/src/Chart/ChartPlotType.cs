/*
 * Lists the five ways a chart series can be drawn.
 */
namespace Mobile.Domain.Chart
{
	public enum ChartPlotType
	{
		Bars,
		CandleSticks,
		Line,
		Dots,
		Area,
	}
}
