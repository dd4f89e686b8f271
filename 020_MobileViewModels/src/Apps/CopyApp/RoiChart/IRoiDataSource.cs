/*
 * Disposable ROI source that exposes the point list and the ROI for the period. It has a
 * write-only period setter and an Updated event.
 */
using Mobile.Domain.Copy.Roi;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IRoiDataSource : IDisposable
	{
		IReadOnlyList<Roi> Rois { get; }
		Roi PeriodRoi { get; }
		StrategyRoiPeriod StrategyRoiPeriod { set; }

		event Action Updated;
	}
}
