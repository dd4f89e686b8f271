using Mobile.ViewModels.Commands;
using Core.Container.Attributes;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    /// <summary>
    /// Single (the menu creates it in the main container); the enabled state is held by the settings service, not by this
    /// command.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IToggleMemoryMonitorCommand))]
    public class ToggleMemoryMonitorCommand : MobileCommandBase, IToggleMemoryMonitorCommand
    {
        private readonly IMemoryMonitorSettingsService _memoryMonitorSettingsService;

        public ToggleMemoryMonitorCommand(IMemoryMonitorSettingsService memoryMonitorSettingsService)
        {
            _memoryMonitorSettingsService = memoryMonitorSettingsService;
        }

        protected override void ExecuteForMainThread()
        {
            // Flips the current value each time, so two taps restore the original setting.
            _memoryMonitorSettingsService.IsEnabled = !_memoryMonitorSettingsService.IsEnabled;
        }
    }
}
