/*
 * Wraps one performance measure as a list row. It copies the measure's name, kind, levels, time
 * and share of the total, formats the time for display, and names the thread from the measure's
 * root. Its ShowDetailsCommand asks the injected details factory for a new detail screen of the
 * same measure and pushes it on the navigation stack. Values are read once in the constructor, so
 * later changes to the measure aren't shown.
 */
using Common.ViewModels.NotifyPropertyChanged;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
	public class PerformanceMeasureViewModel : NotificationObject, IPerformanceMeasureViewModel
	{
		private readonly IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> _detailsViewModelFactory;
		private readonly INavigationService _navigationService;
		private readonly IPerformanceMeasure _performanceMeasure;

		public PerformanceMeasureViewModel(
			IPerformanceMeasure performanceMeasure,
			INavigationService navigationService,
			IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> detailsViewModelFactory)
		{
			_performanceMeasure = performanceMeasure;
			_navigationService = navigationService;
			_detailsViewModelFactory = detailsViewModelFactory;
			
			Title = performanceMeasure.Name;
			Kind = performanceMeasure.Kind;
			TotalElapsedSeconds = performanceMeasure.TotalElapsedSeconds;
			Percents = performanceMeasure.TotalTimePercentage;

			LevelWithChildren = performanceMeasure.LevelWithChildren;
			OwnLevel = performanceMeasure.OwnLevel;
			
			// For example, 0.01234 s and 2.5 give "12.3 ms (2.5%)". A null Percents formats as
			// empty, giving "12.3 ms (%)".
			TotalElapsedTimeFormatted = $"{TotalElapsedSeconds * 1000:0.#} ms ({Percents:0.##}%)";
			
			ShowDetailsCommand = new MobileRelayCommand(ShowDetails);

			var rootMeasure = performanceMeasure.RootMeasure;
			Thread = GetThreadInfo(rootMeasure);
		}

		public PerformanceEventLevel LevelWithChildren { get; }

		public PerformanceEventLevel OwnLevel { get; }

		public double? Percents { get; }

		public double TotalElapsedSeconds { get; }

		public PerformanceEventKind Kind { get; }
		
		public string Title { get; }

		public string Thread { get; }

		public string TotalElapsedTimeFormatted { get; }

		public IMobileCommand ShowDetailsCommand { get; }

		/// <summary>
		/// Prefers the root's thread name and falls back to its id as text. Gives an empty string
		/// when there is no root.
		/// </summary>
		private static string GetThreadInfo(IRootPerformanceMeasure rootMeasure) =>
			rootMeasure?.ThreadName ?? rootMeasure?.ThreadId.ToString() ?? string.Empty;

		private void ShowDetails()
		{
			// Each invocation builds a fresh details view model and pushes it.
			_navigationService.Push(_detailsViewModelFactory.Create(_performanceMeasure));
		}

		public void Dispose()
		{
			ShowDetailsCommand.Dispose();
		}
	}
}
