/*
 * One half of an Ichimoku cloud, bounded by a top and a low indicator line, with an
 * AllValueChanged event.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
	public interface IIchimokuCloudsHalfViewModel : IDisposable
	{
		IIndicatorLineViewModel TopLine { get; }
		IIndicatorLineViewModel LowLine { get; }
		event EventHandler AllValueChanged;
	}
}
