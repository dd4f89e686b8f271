/*
 * Hosts the crosshair overlay: a price line view and a date time line view inflated from a layout
 * and bound one way to an ICrosshairPanelViewModel. Both child views are looked up on first access
 * and then cached. ApplyStyles and the StrokeColor setter push LineParameters to the children. The
 * bindings supply date, price, contexts, label backgrounds and visibility, showing both children
 * only while the view model is active.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Crosshair;
using ColorExtensions = Mobile.Droid.miriNex.Extensions.ColorExtensions;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    public class CrosshairView : BindableView<CrosshairView, ICrosshairPanelViewModel>
    {
        private DateTimeLineView _dateTimeLineView;
        private PriceLineView _priceLineView;

        public CrosshairView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId { get; } = Resource.Layout.layout_crosshair_panel_view;

        public override InflatePriority InflatePriority => InflatePriority.High;

        private Color? _strokeColor;

        [UsedImplicitly]
        public Color? StrokeColor
        {
            get { return _strokeColor; }
            set
            {
                _strokeColor = value;

                // Setting null only clears the stored color; the children keep whatever line
                // parameters they had.
                if (!_strokeColor.HasValue)
                    return;
                
                var lineWidthInPx = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
                // Both children receive the same LineParameters instance, built from the stroke
                // color and the default line width.
                var lineParameters = new LineParameters(_strokeColor.Value, lineWidthInPx, 0);
                PriceLineView.LineParameters = lineParameters;
                DateTimeLineView.LineParameters = lineParameters;
            }
        }

        public bool ShowDateTimeLabel
        {
            get { return DateTimeLineView.ShowLabel; }
            set { DateTimeLineView.ShowLabel = value; }
        }

        /// <summary>
        /// Needs the layout already inflated. A null lookup result is not cached, so a later access
        /// searches again.
        /// </summary>
        private PriceLineView PriceLineView => _priceLineView ?? (_priceLineView = FindViewById<PriceLineView>(Resource.Id.priceLineView));

        private DateTimeLineView DateTimeLineView => _dateTimeLineView ?? (_dateTimeLineView = FindViewById<DateTimeLineView>(Resource.Id.dateTimeLineView));

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // Only the price line gets this default fill color; a later non-null StrokeColor
            // replaces it on both children.
            var fillColor = ColorExtensions.ColorFromResourceId(Resource.Color.chart_text_background_default);

            var lineWidthInPx = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            // Uses the same default width as StrokeColor, so only the color differs between the
            // two sources of parameters.
            PriceLineView.LineParameters = new LineParameters(fillColor, lineWidthInPx, 0);
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CrosshairView, ICrosshairPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The date line's value, chart context and label background all come from the
            // crosshair view model; its visibility follows IsActive.
            bindingSet.BindOneWay(DateTimeLineView,
                                  (v, value) => v.DateTime = value,
                                  vm => vm.DateTimeViewModel.Value)
                      .BindOneWayNullifyOnDispose(DateTimeLineView,
                                                  (v, value) => v.ChartContext = value,
                                                  vm => vm.ChartContext)
                      .BindOneWay(DateTimeLineView,
                                  (v, value) => v.LabelBackgroundColor = value.ToAndroidColor(),
                                  vm => vm.ColorsViewModel.Configuration.Background)
                      .BindVisibility(DateTimeLineView, vm => vm.IsActive);

            // The price line is fed through UIThreadPriceLineViewModel rather than the panel view
            // model directly. Its visibility also follows IsActive.
            bindingSet.BindOneWay(PriceLineView,
                                  (v, value) => v.Price = value,
                                  vm => vm.UIThreadPriceLineViewModel.Price)
                      .BindOneWayNullifyOnDispose(PriceLineView,
                                                  (v, value) => v.PanelContext = value,
                                                  vm => vm.UIThreadPriceLineViewModel.PanelContext)
                      .BindOneWay(PriceLineView,
                                  (v, value) => v.BackgroundColor = value.ToAndroidColor(),
                                  vm => vm.UIThreadPriceLineViewModel.ColorsViewModel.Configuration.Background)
                      .BindVisibility(PriceLineView, vm => vm.IsActive);
        }
    }
}
