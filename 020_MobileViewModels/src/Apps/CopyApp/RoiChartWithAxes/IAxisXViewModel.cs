/*
 * Disposable X axis model that holds a settable DateTime minimum and maximum range.
 */
using System;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	public interface IAxisXViewModel : IDisposable
	{
		MinMax<DateTime> MinMax { get; set; }
	}
}
