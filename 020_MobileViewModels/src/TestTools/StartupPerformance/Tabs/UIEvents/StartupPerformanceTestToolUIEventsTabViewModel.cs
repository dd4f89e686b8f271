/*
 * Startup performance tab listing the UI events. All behaviour comes from
 * StartupPerformanceTestToolTabViewModelBase; this class only chooses the title, analytics id and
 * event source.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents
{
	[Export(InstanceKind.PerDependency, typeof(IStartupPerformanceTestToolUIEventsTabViewModel))]
	public class StartupPerformanceTestToolUIEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolUIEventsTabViewModel
	{
		#region Constructor
		
		/// <summary>
		/// The event list is read at construction, so the log service must be ready first.
		/// </summary>
		public StartupPerformanceTestToolUIEventsTabViewModel(IStartupPerformanceLogService startupPerformanceLogService, IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory) 
			: base("UI", nameof(StartupPerformanceTestToolUIEventsTabViewModel), startupPerformanceLogService.UIEvents, performanceMeasureViewModelFactory) { }

		#endregion
	}
}
