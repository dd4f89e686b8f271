/*
 * Startup performance tab listing the hotspot events. All behaviour comes from
 * StartupPerformanceTestToolTabViewModelBase; this class only chooses the title, analytics id and
 * event source.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots
{
	[Export(InstanceKind.PerDependency, typeof(IStartupPerformanceTestToolHotspotEventsTabViewModel))]
	public class StartupPerformanceTestToolHotspotEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolHotspotEventsTabViewModel
	{
		#region Constructor
		
		/// <summary>
		/// The hotspot list is read at construction, so the log service must already be ready when
		/// this tab is created.
		/// </summary>
		public StartupPerformanceTestToolHotspotEventsTabViewModel(IStartupPerformanceLogService startupPerformanceLogService, IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory) 
			: base("Hotspots", nameof(StartupPerformanceTestToolHotspotEventsTabViewModel), startupPerformanceLogService.Hotspots, performanceMeasureViewModelFactory) { }

		#endregion
	}
}
