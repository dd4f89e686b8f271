/*
 * Shows container startup events as a tab holding a list of performance measures. After the base
 * bindings, CreateBindings sets PerformanceMeasureViewHolder as the row factory and binds the view
 * model's ContainerMeasures as the list's items. Its layout and recycler view id are also used by
 * the bootstrap, hotspot and UI event tabs.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolContainerEventsTabView : TabFragment<IStartupPerformanceTestToolContainerEventsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolEventsTabView;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolContainerEventsTabViewModel>, IStartupPerformanceTestToolContainerEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Because the row factory is registered first, every row built once the items binding
            // delivers ContainerMeasures is a measure holder.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));
            bindingSet.BindItemsSource<BaseFragment<IStartupPerformanceTestToolContainerEventsTabViewModel>, IStartupPerformanceTestToolContainerEventsTabViewModel, DecoratedRecyclerView>(RecyclerView, vm => vm.ContainerMeasures);
        }

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.StartupPerformanceTestToolsContainerEventsTab_RecyclerView);
    }
}
