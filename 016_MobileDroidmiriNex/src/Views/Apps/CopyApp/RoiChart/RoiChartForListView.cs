/*
 * Binds the compact ROI chart used in list rows. The canvas gets the view model's ROI series and
 * live flag, and the extremum child view gets the nested extremum view model as its data context.
 * The base class takes the layout from LayoutId, so both child lookups depend on ids in
 * v_roi_chart_for_list_view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("mirinex.RoiChartForListView")]
    public class RoiChartForListView : BindableConstraintView<RoiChartForListView, IRoiChartViewModel>
    {
        public RoiChartForListView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.v_roi_chart_for_list_view;

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<RoiChartForListView, IRoiChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(CanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive);

            bindingSet
                .BindDataContext(ExtremumView, vm => vm.ExtremumViewModel);
        }

        /// <summary>
        /// Looked up on each access. This layout names the extremum view "extremum", unlike the
        /// full-size chart's layout.
        /// </summary>
        RoiExtremumView ExtremumView => FindViewById<RoiExtremumView>(Resource.Id.extremum);
        RoiChartCanvasView CanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.roiChartCanvasView);
    }
}
