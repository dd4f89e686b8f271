/*
 * Startup performance tab listing the container events. All behaviour comes from
 * StartupPerformanceTestToolTabViewModelBase; this class only chooses the title, analytics id and
 * event source.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents
{
	[Export(InstanceKind.PerDependency, typeof(IStartupPerformanceTestToolContainerEventsTabViewModel))]
	public class StartupPerformanceTestToolContainerEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolContainerEventsTabViewModel
	{
		#region Constructor
		
		/// <summary>
		/// The event list is read from the log service at construction, so the service must already
		/// be ready when this tab is created.
		/// </summary>
		public StartupPerformanceTestToolContainerEventsTabViewModel(IStartupPerformanceLogService startupPerformanceLogService, IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory) 
			: base("Container", nameof(StartupPerformanceTestToolContainerEventsTabViewModel), startupPerformanceLogService.ContainerEvents, performanceMeasureViewModelFactory) { }

		#endregion
	}
}
