/*
 * Exposes the chart frame period of a shared context to bindings, and raises a property change
 * whenever the context reports an update on the main thread.
 */
using System;
using Mobile.AlgoModel.Chart;
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Settings
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IChartFramePeriodViewModel))]
	public class FavoriteChartFramePeriodViewModel : ViewModel, IChartFramePeriodViewModel, IDisposable
	{
		private readonly IChartFramePeriodContext _chartFramePeriodContext;

		public FavoriteChartFramePeriodViewModel(IChartFramePeriodContext chartFramePeriodContext)
		{
			_chartFramePeriodContext = chartFramePeriodContext;
			_chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodChanged;
		}

		public ChartFramePeriod ChartFramePeriod
		{
			get { return _chartFramePeriodContext.ChartFramePeriod; }
		}

		private void OnChartFramePeriodChanged()
		{
			RaisePropertyChanged(() => ChartFramePeriod);
		}

		/// <summary>
		/// Removes the handler added in the constructor; without it the context would keep this
		/// view model reachable and keep notifying it.
		/// </summary>
		public void Dispose()
		{
			_chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodChanged;
		}
	}
}
