/*
 * Shows startup hotspot events as a list of performance measures in a tab. After the base
 * bindings, CreateBindings registers PerformanceMeasureViewHolder as the row factory, then binds
 * the view model's ContainerMeasures collection as the items source. It reuses the shared events
 * tab layout, so its recycler view is found under the ContainerEventsTab id.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolHotspotEventsTabView : TabFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolEventsTabView;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>, IStartupPerformanceTestToolHotspotEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Factory first, then items, so rows made for the bound measures are measure holders.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));
            bindingSet.BindItemsSource<BaseFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>, IStartupPerformanceTestToolHotspotEventsTabViewModel, DecoratedRecyclerView>(RecyclerView, vm => vm.ContainerMeasures);
        }

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.StartupPerformanceTestToolsContainerEventsTab_RecyclerView);
    }
}
