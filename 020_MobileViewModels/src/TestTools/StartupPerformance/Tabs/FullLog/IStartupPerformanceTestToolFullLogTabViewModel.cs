/*
 * Startup performance tab that shows the full log as text, with a command to copy the full report
 * to the clipboard.
 */
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog
{
    public interface IStartupPerformanceTestToolFullLogTabViewModel : ITabViewModel
    {
        string FullLog { get; }

        IMobileCommand CopyFullReportToClipboardCommand { get; }
    }
}
