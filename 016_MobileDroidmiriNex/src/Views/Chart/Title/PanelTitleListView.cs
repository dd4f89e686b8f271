/*
 * Lists panel titles vertically: the base items control asks this subclass for one view per title
 * view model, and each one gets a new PanelTitleView built with this view's context.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Title;

namespace Mobile.Droid.miriNex.Views.Chart.Title
{
    public class PanelTitleListView : VerticalItemsControl<IPanelTitleViewModel>
    {
        public PanelTitleListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override View CreateViewByViewModel(IPanelTitleViewModel viewModel)
        {
            return new PanelTitleView(Context, viewModel);
        }
    }
}
