/*
 * Composes one vertical chart line from an inflated layout that holds a date-time line, an aura
 * view and an anchor-point view. MvvmCross bindings wire each child to the same item view model.
 * All three share the item's DateTime and ChartContext, so they map to one x position. The aura
 * and anchor are shown only while the item is selected, and the date-time line also receives
 * colours and line parameters.
 */
using Android.Content;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine;
using Core.Container;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.VerticalLine
{
    public class ChartVerticalLineView : BindableView<ChartVerticalLineView, IChartVerticalLineViewModel>
    {
        public ChartVerticalLineView(Context context) : base(context)
        { }
        
        public override InflatePriority InflatePriority { get; } = InflatePriority.Immediate;
        protected override int LayoutId { get; } = Resource.Layout.view_chart_drawing_vertical_line;

        /// <summary>
        /// Reads and writes the date-time line child's ShowLabel directly; this view keeps no copy
        /// of its own.
        /// </summary>
        public bool ShowXAxisLabel
        {
            get { return DateTimeLineView.ShowLabel; }
            set { DateTimeLineView.ShowLabel = value; }
        }
        
        /// <summary>
        /// Each child accessor runs FindViewById on every access; no result is cached.
        /// </summary>
        private DateTimeLineView DateTimeLineView => FindViewById<DateTimeLineView>(Resource.Id.viewDateTimeLine);
        private ChartVerticalLineAuraView AuraView => FindViewById<ChartVerticalLineAuraView>(Resource.Id.viewAura);
        private ChartVerticalLineAnchorPointView AnchorPointView => FindViewById<ChartVerticalLineAnchorPointView>(Resource.Id.viewAnchorPoint);
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartVerticalLineView, IChartVerticalLineViewModel> bindingSet)
        {
            // Base bindings are created first, then the child bindings are added to the same set.
            base.CreateBindings(bindingSet);

            // The aura colour uses the configuration's DrawingAura entry and the label background
            // uses its Background entry. LineParameters passes through LineParametersConverter
            // before it reaches the date-time line.
            bindingSet
                .BindProperty(
                    AuraView,
                    v => v.DateTime,
                    vm => vm.DateTime)
                .BindProperty(
                    AuraView,
                    v => v.ChartContext,
                    vm => vm.ChartContext)
                .BindPclColor(
                    AuraView,
                    v => v.Color,
                    vm => vm.ColorsViewModel.Configuration.DrawingAura)
                .BindVisibility(
                    AuraView,
                    vm => vm.IsSelected
                    )
                .BindProperty(
                    DateTimeLineView,
                    v => v.DateTime,
                    vm => vm.DateTime)
                .BindProperty(
                    DateTimeLineView,
                    v => v.ChartContext,
                    vm => vm.ChartContext)
                .BindPclColor(
                    DateTimeLineView,
                    v => v.LabelBackgroundColor,
                    vm => vm.ColorsViewModel.Configuration.Background)
                .BindProperty(
                    DateTimeLineView,
                    v => v.LineParameters,
                    vm => vm.LineParameters,
                    LineParametersConverter.Instance)
                .BindProperty(
                    AnchorPointView,
                    v => v.DateTime,
                    vm => vm.DateTime)
                .BindProperty(
                    AnchorPointView,
                    v => v.ChartContext,
                    vm => vm.ChartContext)
                .BindVisibility(
                    AnchorPointView,
                    vm => vm.IsSelected
                    )
                ;
        }
    }
}
