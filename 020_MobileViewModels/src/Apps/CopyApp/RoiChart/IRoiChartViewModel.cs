/*
 * Chart view model with a settable ROI period, a live flag, a read-only list of ROI points and an
 * extremum view model. It notifies changes and is disposable.
 */
using Mobile.Domain.Copy.Roi;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IRoiChartViewModel : INotifyPropertyChanged, IDisposable
	{
		StrategyRoiPeriod StrategyRoiPeriod { get; set; }
		bool IsLive { get; }
		IReadOnlyList<Roi> Rois { get; }

		IRoiExtremumViewModel ExtremumViewModel { get; }
	}
}
