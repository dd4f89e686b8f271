/*
 * Page view model for the all-flags test tool screen. It adds only a fixed analytics screen id and
 * hands the dispatcher and cancellation token factory to PageViewModel.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Main;

namespace Mobile.Droid.ViewModels.TestTools
{
    public class AllFlagsViewModel : PageViewModel<AllFlagsViewModelParameters>
    {
        public override string AnalyticScreenId { get; } = "AllFlagsTestTool";

        public AllFlagsViewModel(IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
        }
    }
}
