/*
 * Extends a chart drawing with a nullable, settable date-time and the chart context.
 */
using System;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine
{
	public interface IChartVerticalLineViewModel : IChartDrawingViewModel
	{
		DateTime? DateTime { get; set; }
		
		IChartContext ChartContext { get; }
	}
}
