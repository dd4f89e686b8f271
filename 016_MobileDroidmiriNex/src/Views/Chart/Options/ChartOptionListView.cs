/*
 * Shows the chart options page as a full-screen fragment with an action bar, listing each option
 * as a row with a name and a switch. The fragment gives its recycler view a factory for row
 * holders and binds the list to the options collection. Each holder then binds its own row to one
 * option view model.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using static Mobile.Droid.miriNex.Resource;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Options;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Options
{
    public class ChartOptionListView : BaseFullScreenFragment<IChartOptionsPageViewModel>
    {
        protected override bool IsActionBarVisible => true;

        protected override int LayoutId => Layout.ChartOptionList;
        
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IChartOptionsPageViewModel>, IChartOptionsPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            var optionListView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.ChartOptionListView);
            // Every row the recycler creates goes through this factory, so each row gets the
            // option bindings defined in the holder below.
            optionListView.SetViewHolderCreator((itemView, context) => new ChartOptionRecyclerViewHolder(itemView, context));
            
            bindingSet.BindItemsSource(optionListView, vm => vm.ChartOptionListViewModel.OptionsList);
        }
    }

    public class ChartOptionRecyclerViewHolder : BaseRecyclerViewHolder<IChartOptionViewModel>
    {
        public ChartOptionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IChartOptionViewModel>, IChartOptionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet.BindText(NameTextView, vm => vm.Name);
            // The switch's checked state is bound to that row's own option, so each row reflects
            // only its option's IsSelected value.
            bindingSet.BindChecked(Switch, vm => vm.IsSelected);
        }
        
        private TextView NameTextView => FindViewById<TextView>(Id.NameTextView);
        private AndroidX.AppCompat.Widget.SwitchCompat Switch => FindViewById<AndroidX.AppCompat.Widget.SwitchCompat>(Id.Switch);
    }
}
