/*
 * Common contract for each drawing view model on a chart panel: its drawing type, its selection
 * state, the main-thread drawing it wraps, its line parameters and its colors. Each one is
 * disposable.
 */
using System;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IChartDrawingViewModel : IDisposable
	{
		DrawingType DrawingType { get; }

		bool IsSelected { get; set; }

		IMainThreadDrawing Drawing { get; }

		LineParameters LineParameters { get; }

		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
	}
}
