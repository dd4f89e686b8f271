/*
 * Shows bootstrap startup events as a list of performance measures in a tab. After the base
 * bindings, CreateBindings registers PerformanceMeasureViewHolder as the recycler view's row
 * factory and then binds the view model's ContainerMeasures collection as its items source. The
 * layout and recycler view id are shared with the container, hotspot and UI event tabs.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolBootstrapEventsTabView : TabFragment<IStartupPerformanceTestToolBootstrapEventsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolEventsTabView;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolBootstrapEventsTabViewModel>, IStartupPerformanceTestToolBootstrapEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The factory is set before the items binding so that rows created for the bound
            // collection are measure holders.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));
            bindingSet.BindItemsSource<BaseFragment<IStartupPerformanceTestToolBootstrapEventsTabViewModel>, IStartupPerformanceTestToolBootstrapEventsTabViewModel, DecoratedRecyclerView>(RecyclerView, vm => vm.ContainerMeasures);
        }

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.StartupPerformanceTestToolsContainerEventsTab_RecyclerView);
    }
}
