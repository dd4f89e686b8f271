/*
 * Renders one favourite chart period as a list item. The item shows the view model's Title and
 * runs its ClickCommand when tapped. Its text colour comes from combining the chart colour
 * configuration with IsSelected.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Combiners;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    public sealed class FavoriteChartFramePeriodView : BaseListItemView<FavoriteChartFramePeriodView, IFavoriteChartFramePeriodViewModel>
    {
        public FavoriteChartFramePeriodView(Context context, IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent) 
            : base(context, mvxLayoutInflaterHolder, dataContext, parent, Resource.Layout.FavoriteChartFramePeriodView)
        {
        }

        /// <summary>
        /// Looked up inside Content, the inflated item layout, rather than on the item view itself,
        /// and searched again on each read.
        /// </summary>
        private TextView TextView => Content.FindViewById<TextView>(Resource.Id.TextView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FavoriteChartFramePeriodView, IFavoriteChartFramePeriodViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(TextView, vm => vm.Title);
            bindingSet.BindClick(TextView, vm => vm.ClickCommand);

            // One-way combined binding: SelectedChartElementColorCombiner receives the colour
            // configuration and IsSelected together, and TextViewTextColorBinding applies the
            // result to the text colour. The colour is recomputed whenever either source changes.
            bindingSet.Bind(TextView).ForTargetBindingFactory(v => new TextViewTextColorBinding(v)).Mode(MvxBindingMode.OneWay)
                .ByCombining(SelectedChartElementColorCombiner.Instance, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.IsSelected);
        }
    }
}
