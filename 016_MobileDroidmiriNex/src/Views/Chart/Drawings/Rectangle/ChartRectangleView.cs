/*
 * Shows a rectangle drawing on a chart by inflating a layout and passing the rectangle view
 * model's state to a canvas child view through MvvmCross bindings. The base class supplies the
 * binding set to CreateBindings, where this class adds six canvas bindings to the base ones; it
 * creates no inner controllers.
 */
using Android.Content;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Rectangle
{
    public class ChartRectangleView : ChartViewWithInnerControllers<ChartRectangleView, IChartRectangleViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.view_chart_rectangle;

        public ChartRectangleView(Context context)
            : base(context)
        {
        }

        public ChartRectangleView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Expression-bodied, so each use runs a fresh FindViewById lookup; all six bindings below
        /// target this same child.
        /// </summary>
        private ChartRectangleCanvasView ChartRectangleCanvasView => FindViewById<ChartRectangleCanvasView>(Resource.Id.chart_rectangle_canvas_view);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartRectangleView, IChartRectangleViewModel> bindingSet)
        {
            // Keeps the bindings set up by the base class before adding the canvas ones.
            base.CreateBindings(bindingSet);

            bindingSet.BindProperty(ChartRectangleCanvasView, v => v.IsSelected, vm => vm.IsSelected)
                .BindProperty(ChartRectangleCanvasView, v => v.Markers, vm => vm.Markers)
                .BindProperty(ChartRectangleCanvasView, v => v.Opacity, vm => vm.OpacityPercent, PercentToColorAlphaConverter.Instance)
                .BindProperty(ChartRectangleCanvasView, v => v.FillAreaWithColor, vm => vm.FillAreaWithColor)
                .BindPclColor(ChartRectangleCanvasView, v => v.AuraColor, vm => vm.ColorsViewModel.Configuration.DrawingAura)
                .BindProperty(ChartRectangleCanvasView, v => v.LineParameters, vm => vm.LineParameters, LineParametersConverter.Instance);
        }

        /// <summary>
        /// Both controller hooks are empty, so this view creates and disposes nothing beyond its
        /// bindings.
        /// </summary>
        protected override void CreateControllersIfPossible(IChartRectangleViewModel newViewModel)
        {
        }

        protected override void DisposeControllersIfNeeded()
        {
        }
    }
}
