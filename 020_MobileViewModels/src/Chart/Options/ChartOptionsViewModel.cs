/*
 * Exposes the chart context's current ChartOption flags to the UI and raises PropertyChanged for
 * Options whenever the option context reports a UI-thread change. Dispose removes that
 * subscription.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IChartOptionsViewModel))]
	public class ChartOptionsViewModel : ViewModel, IChartOptionsViewModel
	{
		private readonly IChartContext _chartContext;

		public ChartOptionsViewModel(IChartContext chartContext)
		{
			_chartContext = chartContext;
			_chartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread += OnOptionsChanged;
		}
		
		/// <summary>
		/// Not cached: each read returns the option context's current UI-thread value, so the
		/// change notification only has to prompt a re-read.
		/// </summary>
		public ChartOption Options => _chartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue;

		private void OnOptionsChanged()
		{
			RaisePropertyChanged(nameof(Options));
		}
		
		public void Dispose()
		{
			_chartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread -= OnOptionsChanged;
		}
	}
}
