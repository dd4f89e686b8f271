using Mobile.ViewModels.Commands;
using Core.Container.Attributes;
using Mobile.ViewModels.TestTools.PerformanceMonitor;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    /// <summary>
    /// Single (the menu creates it in the main container); the enabled state lives in the settings service, so this command
    /// keeps none of its own.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITogglePerformanceMonitorCommand))]
    public class TogglePerformanceMonitorCommand : MobileCommandBase, ITogglePerformanceMonitorCommand
    {
        private readonly IPerformanceMonitorSettingsService _performanceMonitorSettingsService;

        public TogglePerformanceMonitorCommand(IPerformanceMonitorSettingsService performanceMonitorSettingsService)
        {
            _performanceMonitorSettingsService = performanceMonitorSettingsService;
        }

        protected override void ExecuteForMainThread()
        {
            // Flips the current value each time, so two consecutive executions leave the monitor
            // as it was.
            _performanceMonitorSettingsService.IsEnabled = !_performanceMonitorSettingsService.IsEnabled;
        }
    }
}
