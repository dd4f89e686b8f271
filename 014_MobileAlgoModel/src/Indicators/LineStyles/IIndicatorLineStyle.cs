/*
 * Describes how one indicator line is drawn: its type, color, plot type, dash and width.
 */
using Mobile.CrossDomain.NewChartApi;
using dorlaTor.API;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
	public interface IIndicatorLineStyle
	{
		string Type { get; }
		ColorData Color { get; }
		PlotType PlotType { get; }
		int LineDash { get; }
		int LineWidth { get; }
	}
}
