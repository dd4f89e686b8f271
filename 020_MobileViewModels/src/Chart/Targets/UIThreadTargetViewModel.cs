/*
 * Adapts the main-thread target view model for the UI thread of one panel. The base adapter
 * receives a factory lambda that builds the main-thread view model for this panel context, along
 * with the main-thread dispatcher and a cancellation token factory. MainThreadViewModel exposes
 * the instance the base holds.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Threading;

namespace Mobile.ViewModels.Chart.Targets
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IUIThreadTargetViewModel))]
    public class UIThreadTargetViewModel :
        CrossThreadViewModelAdapterBase<IMainThreadTargetViewModel>,
        IUIThreadTargetViewModel
    {
        public UIThreadTargetViewModel(
            IPanelContext panelContext,
            IFactory<IPanelContext, IMainThreadTargetViewModel> mainThreadTargetViewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(
            () => mainThreadTargetViewModelFactory.Create(panelContext),
            mainThreadDispatcher, privateCancellationTokenFactory)
        {
        }

        public IMainThreadTargetViewModel MainThreadViewModel => ViewModel;
    }
}
