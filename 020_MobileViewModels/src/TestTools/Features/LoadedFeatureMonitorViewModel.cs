/*
 * Test-tool page listing the features reported by the main-thread lazy feature monitor, with one
 * item view model per report entry.
 */
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Lazy;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.TestTools.Features
{
    [Export(InstanceKind.PerDependency, typeof(LoadedFeatureMonitorViewModel))]
    public class LoadedFeatureMonitorViewModel : PageViewModel<EmptyViewModelParameter>,
                                                       ILoadedFeatureMonitorViewModel
    {
        public LoadedFeatureMonitorViewModel(
            IMainThreadLazyFeatureMonitor monitor,
            IFactory<Core.Container.Features.Monitor.IFeatureReportItem, ILoadedFeatureViewModel> itemViewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(
                mainThreadDispatcher,
                privateCancellationTokenFactory)
        {
            // Title and analytic id are fixed and are set in the constructor, because both
            // properties are get-only.
            Title = "Loaded Feature Monitor";
            AnalyticScreenId = "FeatureMonitorTestTool";

            // The report is read once here, so Items is a snapshot: it does not change when more
            // features load later, and its order follows the report.
            Items = monitor.GetReport().Select(itemViewModelFactory.Create).ToArray();
        }

        public ILoadedFeatureViewModel[] Items { get; }

        public override string Title { get; }

        public override string AnalyticScreenId { get; }
    }
}
