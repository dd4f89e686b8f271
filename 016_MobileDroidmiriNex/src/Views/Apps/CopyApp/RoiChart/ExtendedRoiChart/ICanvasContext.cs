/*
 * Holds the Y and date-time transformations for chart drawing, either of which may be null, and
 * raises Updated for listeners.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
	public interface ICanvasContext
	{
		[CanBeNull] IYTransformation YTransformation { get; set; }

		[CanBeNull] IRoiDateTimeTransformation DateTimeTransformation { get; set; }

		event Action Updated;
	}
}
