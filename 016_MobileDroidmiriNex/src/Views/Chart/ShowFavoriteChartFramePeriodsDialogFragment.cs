/*
 * Dialog that lists favourite chart periods in a recycler view and has a button that navigates to
 * the full period selector. Items come from the view model's Items, and each row is built by
 * ShowFavoriteChartFramePeriodsDialogFragmentItemHolder. The dialog is marked cancelable by an
 * outside touch, and its TouchedOutside member is bound to the close command.
 */
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Chart;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ShowFavoriteChartFramePeriodsDialogFragment : BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.ctrader_dialog_show_favorite_chart_frame_periods;
        protected override bool IsTouchOutsideCancelable { get; } = true;

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder factory is registered ahead of the ItemsSource binding, so the recycler
            // view can create rows for bound items.
            RecyclerView.SetViewHolderCreator((itemView, context)=> new ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(itemView, context));

            bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Items);
            bindingSet.BindClick(AllPeriodsButton, vm => vm.NavigateToTabbedPeriodSelector);
            // Binds by member name, so renaming TouchedOutside would break this binding without a
            // compile error.
            bindingSet.Bind(this).For(nameof(TouchedOutside)).To(vm => vm.CloseCommand);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // Captions are set in code, so they follow the current localized strings rather than
            // any text in the layout.
            Title.Text = LocalizedStrings.MobileStrings.SelectTimeFrameDialog_SelectPeriod;
            AllPeriodsButton.Text = LocalizedStrings.MobileStrings.AllPeriods;
        }

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.favorite_chart_frame_period_recycler_view);
        private TextView Title => FindViewById<TextView>(Resource.Id.title);
        private AppCompatButton AllPeriodsButton => FindViewById<AppCompatButton>(Resource.Id.all_periods_button);
    }
}
