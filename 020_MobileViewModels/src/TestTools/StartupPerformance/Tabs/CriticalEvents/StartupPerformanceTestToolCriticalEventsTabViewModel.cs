/*
 * Startup performance tab listing the critical events. All behaviour comes from
 * StartupPerformanceTestToolTabViewModelBase; this class only chooses the title, analytics id and
 * event source.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents
{
	[Export(InstanceKind.PerDependency, typeof(IStartupPerformanceTestToolCriticalEventsTabViewModel))]
	public class StartupPerformanceTestToolCriticalEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolCriticalEventsTabViewModel
	{
		#region Constructor
		
		/// <summary>
		/// The event list is read at construction, so the log service must already be ready when
		/// this tab is created.
		/// </summary>
		public StartupPerformanceTestToolCriticalEventsTabViewModel(IStartupPerformanceLogService startupPerformanceLogService, IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory) 
			: base("Critical", nameof(StartupPerformanceTestToolCriticalEventsTabViewModel), startupPerformanceLogService.CriticalEvents, performanceMeasureViewModelFactory) { }

		#endregion
	}
}
