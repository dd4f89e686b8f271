/*
 * Groups a panel's drawing view models into four UI-thread collections by kind: vertical lines,
 * horizontal lines, equidistant price channels and rectangles. The group is disposed as a whole.
 */
using System;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IMainThreadDrawingViewModelCollection : IDisposable
	{
		UIThreadCollection<IChartDrawingViewModel> VerticalLines { get; }
		UIThreadCollection<IChartDrawingViewModel> HorizontalLines { get; }
		UIThreadCollection<IChartDrawingViewModel> EquidistantPriceChannels { get; }
		UIThreadCollection<IChartDrawingViewModel> Rectangles { get; }
	}
}
