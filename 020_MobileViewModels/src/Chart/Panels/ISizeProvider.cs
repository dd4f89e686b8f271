/*
 * Gives panel width and height in pixels, with an event for size changes.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels
{
	public interface ISizeProvider
	{
		double WidthInPixels { get; }

		double HeightInPixels { get; }

		event Action SizeChanged;
	}
}
