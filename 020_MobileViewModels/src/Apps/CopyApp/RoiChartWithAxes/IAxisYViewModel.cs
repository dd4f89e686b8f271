/*
 * Disposable Y axis model with a settable minimum and maximum range and a format text.
 */
using System;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	public interface IAxisYViewModel : IDisposable
	{
		MinMax MinMax { get; set; }
		string FormatText { get; }
	}
}
