/*
 * Broker-specific colours: tick volume for dark and light themes, up and down bars, dots and line
 * chart strokes, a main colour, and positive, negative and text accents.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Colors
{
	public interface IBrokerSpecificColorsConfiguration
	{
		Color TickVolumeDarkTheme { get; }
		Color TickVolumeLightTheme { get; }

		Color UpBar { get; }
		Color DownBar { get; }

		// For UI
		Color DotsChartStroke { get; }
		Color LineChartStroke { get; }

		Color MainColor { get; }

		Color PositiveAccent { get; }
		Color NegativeAccent { get; }
		Color TextAccent { get; }
	}
}
