/*
 * Creates list-row view models for performance measures, handing each one the navigation service
 * and details factory it needs to open its own detail screen.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
	/// <summary>
	/// Registered as a single instance, so every row it creates shares the same navigation service
	/// and details factory.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IPerformanceMeasureViewModelFactory))]
	public class PerformanceMeasureViewModelFactory : IPerformanceMeasureViewModelFactory
	{
		private readonly IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> _detailsViewModelFactory;
		private readonly INavigationService _navigationService;

		public PerformanceMeasureViewModelFactory(
			INavigationService navigationService,
			IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> detailsViewModelFactory)
		{
			_navigationService = navigationService;
			_detailsViewModelFactory = detailsViewModelFactory;
		}

		/// <summary>
		/// A new row is built on each call, even for the same measure.
		/// </summary>
		public IPerformanceMeasureViewModel Create(IPerformanceMeasure performanceMeasure)
		{
			return new PerformanceMeasureViewModel(performanceMeasure, _navigationService, _detailsViewModelFactory);
		}
	}
}
