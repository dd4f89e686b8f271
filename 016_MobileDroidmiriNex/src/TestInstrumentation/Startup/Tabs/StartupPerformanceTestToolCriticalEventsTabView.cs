/*
 * Shows critical startup events as a list of performance measures in a tab with its own layout.
 * After the base bindings, CreateBindings sets PerformanceMeasureViewHolder as the recycler view's
 * row factory, then binds the view model's ContainerMeasures collection as the items source.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolCriticalEventsTabView : TabFragment<IStartupPerformanceTestToolCriticalEventsTabViewModel>
    {
        /// <summary>
        /// This is the only list tab here with a dedicated layout, so its recycler view is found
        /// under the separate CriticalEventsTab id.
        /// </summary>
        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolCriticalEventsTabView;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolCriticalEventsTabViewModel>, IStartupPerformanceTestToolCriticalEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The factory is in place before the items binding, so rows for the bound measures are
            // built as measure holders.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));
            bindingSet.BindItemsSource<BaseFragment<IStartupPerformanceTestToolCriticalEventsTabViewModel>, IStartupPerformanceTestToolCriticalEventsTabViewModel, DecoratedRecyclerView>(RecyclerView, vm => vm.ContainerMeasures);
        }

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.StartupPerformanceTestToolsCriticalEventsTab_RecyclerView);
    }
}
