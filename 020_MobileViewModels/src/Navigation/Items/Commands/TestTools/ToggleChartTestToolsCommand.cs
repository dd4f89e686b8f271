using Core.Container.Attributes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    /// <summary>
    /// Single (the menu creates it in the main container); the toggled flag itself is static, so the state outlives this
    /// instance.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IToggleChartTestToolsCommand))]
    public class ToggleChartTestToolsCommand : MobileCommandBase, IToggleChartTestToolsCommand
    {
        private readonly IToastService _toastService;

        public ToggleChartTestToolsCommand(IToastService toastService)
        {
            _toastService = toastService;
        }

        protected override void ExecuteForMainThread()
        {
            // The flag is process-wide static state, so every chart sees the change, not just one
            // screen.
            ChartTestTools.AreEnabled = !ChartTestTools.AreEnabled;
            var enabledDisabledTitle = ChartTestTools.AreEnabled ? "Enabled" : "Disabled";
            // The confirmation toast is shown only if test tools are enabled, according to the
            // service method's name.
            _toastService.ShowSingleToastIfTestToolsEnabled($"Tools are {enabledDisabledTitle}");
        }
    }
}
