/*
 * Startup performance tab listing the bootstrapper events. All behaviour comes from
 * StartupPerformanceTestToolTabViewModelBase; this class only chooses the title, analytics id and
 * event source.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents
{
	[Export(InstanceKind.PerDependency, typeof(IStartupPerformanceTestToolBootstrapEventsTabViewModel))]
	public class StartupPerformanceTestToolBootstrapEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolBootstrapEventsTabViewModel
	{
		#region Constructor
		
		/// <summary>
		/// The event list is read from the log service at construction, so the service must already
		/// be ready when this tab is created.
		/// </summary>
		public StartupPerformanceTestToolBootstrapEventsTabViewModel(IStartupPerformanceLogService startupPerformanceLogService, IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory) 
			: base("Bootstrap", nameof(StartupPerformanceTestToolBootstrapEventsTabViewModel), startupPerformanceLogService.BootstrapperEvents, performanceMeasureViewModelFactory) { }

		#endregion
	}
}
