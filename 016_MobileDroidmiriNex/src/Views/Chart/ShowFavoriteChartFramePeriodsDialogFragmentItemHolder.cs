/*
 * Row holder for one favourite period. Its single title view shows the item title, turns bold and
 * selected while the item is selected, and runs the item's click command when tapped.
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
    public class ShowFavoriteChartFramePeriodsDialogFragmentItemHolder : BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>
    {
        public ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(Android.Views.View view,
                                               MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // IsSelected drives two bindings: bold text and the view's Selected state, which
            // state-list resources in the layout can react to.
            bindingSet.BindText(Title, vm => vm.Title)
                      .BindTrueToBold(Title, vm => vm.IsSelected)
                      .BindClick(Title, vm => vm.ClickCommand)
                      .BindProperty(Title, v => v.Selected, vm => vm.IsSelected);
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.title);
    }
}
