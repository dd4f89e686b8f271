/*
 * Binds the full-size ROI chart the same way as the list-row variant: the ROI series and live flag
 * go to the canvas view, and the extremum child receives the nested extremum view model as its
 * data context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("mirinex.RoiChartView")]
    public class RoiChartView : BindableConstraintView<RoiChartView, IRoiChartViewModel>
    {
        public RoiChartView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.v_roi_chart_view;

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<RoiChartView, IRoiChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(CanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive);

            bindingSet
                .BindDataContext(ExtremumView, vm => vm.ExtremumViewModel);
        }


        RoiChartCanvasView CanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.roiChartCanvasView);
        /// <summary>
        /// Both lookups run on every access and return null if the inflated layout lacks the id.
        /// Here the extremum id is roiExtremumView.
        /// </summary>
        RoiExtremumView ExtremumView => FindViewById<RoiExtremumView>(Resource.Id.roiExtremumView);
    }
}
