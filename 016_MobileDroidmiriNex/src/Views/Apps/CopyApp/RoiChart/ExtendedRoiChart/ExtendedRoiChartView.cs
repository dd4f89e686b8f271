/*
 * Binds an ROI chart view model to a canvas, an X axis, a Y axis and two extremum labels inside
 * one layout. A single CanvasContext is shared with the canvas and both axes. When the context
 * updates, all three are given it again and the extremum labels and dots are repositioned. Each
 * extremum is placed by mapping its date and ROI percentage to canvas pixels through the context's
 * mappings, then asking ExtremumLabelPositionCalculator where to put the label. Axis label
 * positions are fed into the canvas as grid lines, and all subscriptions live only between attach
 * and detach.
 */
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using JetBrains.Annotations;

using Mobile.Domain.Copy.Roi;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;

using System.Linq.Expressions;

using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axises;

using PointF = System.Drawing.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
    [Register("ctrader.ExtendedRoiChartView")]
    public class ExtendedRoiChartView : BindableConstraintView<ExtendedRoiChartView, IRoiChartWithAxesViewModel>
    {
        /// <summary>
        /// The latest bound extremum. A default value (IsDefault) means there is none.
        /// </summary>
        private Roi _roiMaximumExtremum;

        private Roi _roiMinimumExtremum;

        /// <summary>
        /// Created once per view and handed to the canvas and both axes. Its Updated event drives
        /// repositioning.
        /// </summary>
        private readonly ICanvasContext _canvasContext = new CanvasContext();

        public ExtendedRoiChartView(Context context, IAttributeSet attributeSet) : base (context, attributeSet)
        {
        }

        #region Overrides of BindableConstraintView<ExtendedRoiChartView,IRoiChartWithAxesViewModel>

        protected override int LayoutId => Resource.Layout.extended_roi_chart_view;

        #endregion

        /// <summary>
        /// Set by the binding to MinimumExtremumViewModel.Roi. Each assignment repositions the
        /// minimum label and dot, then recomputes the frame's visibility.
        /// </summary>
        [UsedImplicitly]
        public Roi RoiMinimumExtremum
        {
            get => _roiMinimumExtremum;
            set
            {
                _roiMinimumExtremum = value;
                UpdateMinimumExtremum();
                UpdateExtremumsVisibility();
            }
        }

        [UsedImplicitly]
        public Roi RoiMaximumExtremum
        {
            get => _roiMaximumExtremum;
            set
            {
                _roiMaximumExtremum = value;
                UpdateMaximumExtremum();
                UpdateExtremumsVisibility();
            }
        }

        #region Overrides of MvxBindableViewHolder<ExtendedRoiChartView,IRoiChartWithAxesViewModel>

        /// <summary>
        /// Each label's text, colour and background come from the extremum's percentage value
        /// through converters. The Roi itself is bound to this view's own properties so that
        /// placement can be recomputed.
        /// </summary>
        protected override void CreateBindings(
            MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ExtendedRoiChartView,
                IRoiChartWithAxesViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet
                .BindProperty(CanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive)
                .BindProperty(XAxis, v => v.MinMax, vm => vm.AxisXViewModel.MinMax)
                .BindProperty(YAxis, v => v.FormatText, vm => vm.AxisYViewModel.FormatText)
                .BindProperty(YAxis, v => v.MinMax, vm => vm.AxisYViewModel.MinMax)
                .BindText(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value,
                    RoiValueInPercentToFormattedStringConverter.Instance)
                .BindTextColor(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value,
                    RoiValueInPercentToColorConverter.Instance)
                .BindBackgroundResourceId(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value,
                    RoiValueInPercentToBackgroundDrawableConverter.Instance)
                .BindText(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value,
                    RoiValueInPercentToFormattedStringConverter.Instance)
                .BindTextColor(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value,
                    RoiValueInPercentToColorConverter.Instance)
                .BindBackgroundResourceId(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value,
                    RoiValueInPercentToBackgroundDrawableConverter.Instance)
                .BindProperty(
                    this, v => v.RoiMinimumExtremum, vm => vm.MinimumExtremumViewModel.Roi)
                .BindProperty(
                    this, v => v.RoiMaximumExtremum, vm => vm.MaximumExtremumViewModel.Roi);
        }

        #endregion

        private void UpdateExtremumsVisibility()
        {
            // The frame stays visible while at least one extremum is non-default. Gone takes it
            // out of layout, unlike a merely hidden state.
            var isVisible = !RoiMaximumExtremum.IsDefault() || !RoiMinimumExtremum.IsDefault();

            var visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
            ExtremumFrameLayout.Visibility = visibility;

            ExtremumFrameLayout.Invalidate();
            Invalidate();
        }

        /// <summary>
        /// Places the minimum label and dot; a default extremum clears the canvas's dots, and
        /// positions stay unchanged while either mapping is not yet available, relying on later
        /// context or layout events to retry.
        /// </summary>
        private void UpdateMinimumExtremum()
        {
            if (RoiMinimumExtremum.IsDefault())
            {
                // This clears both canvas dots, not only the minimum one, because the canvas draws
                // them only as a pair.
                CanvasView.ResetExtremums();
                return;
            }

            var dateTimeTransformation = _canvasContext.DateTimeTransformation;
            var yTransformation = _canvasContext.YTransformation;
            if (dateTimeTransformation == null || yTransformation == null)
            {
                return;
            }

            // X comes from the extremum's date and Y from its ROI percentage, both in canvas
            // pixels. The calculator is then given that point together with the canvas and the
            // label view.
            var x = dateTimeTransformation.GetPixelByDateTime(RoiMinimumExtremum.DateTime);
            var y = yTransformation.GetPixelByPrice(RoiMinimumExtremum.RoiValueInPercent);

            var labelPosition = ExtremumLabelPositionCalculator.CalculateLabelPositionForMinimumExtremum(x, y,
                CanvasView,
                MinimumExtremumTextView);

            // Applied as a translation, so the result is an offset from the label's laid-out
            // position and no new layout pass is needed.
            SetLabelPosition(MinimumExtremumTextView, labelPosition.X, labelPosition.Y);

            CanvasView.SetMinimumExtremum(x, y);
        }

        private void UpdateMaximumExtremum()
        {
            // The same rule as for the minimum applies: a default maximum clears both dots.
            if (RoiMaximumExtremum.IsDefault())
            {
                CanvasView.ResetExtremums();
                return;
            }
            var dateTimeTransformation = _canvasContext.DateTimeTransformation;
            var yTransformation = _canvasContext.YTransformation;
            if (dateTimeTransformation == null || yTransformation == null)
            {
                return;
            }

            var x = dateTimeTransformation.GetPixelByDateTime(RoiMaximumExtremum.DateTime);
            var y = _canvasContext.YTransformation.GetPixelByPrice(RoiMaximumExtremum.RoiValueInPercent);

            var labelPosition = ExtremumLabelPositionCalculator.CalculateLabelPositionForMaximumExtremum(x, y, 
                CanvasView, 
                MaximumExtremumTextView);

            SetLabelPosition(MaximumExtremumTextView, labelPosition.X, labelPosition.Y);

            CanvasView.SetMaximumExtremum(x, y);
        }

        private static void SetLabelPosition(View view, float x, float y)
        {
            view.TranslationX = x;
            view.TranslationY = y;
        }

        #region Overrides of MvxConstraintLayout

        /// <summary>
        /// Calls OnCanvasUpdated once before subscribing, so the canvas and axes receive the
        /// context and the labels are placed even if the context never changes.
        /// </summary>
        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();
            OnCanvasUpdated();
            _canvasContext.Updated += OnCanvasUpdated;
            XAxis.LabelPositionsChanged += OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged += OnYAxisLabelPositionsChanged;

            // Changes to a label's size or text both re-run placement, because the label view is
            // an input to the position calculator.
            MinimumExtremumTextView.LayoutChange += OnExtremumLayoutChanged;
            MaximumExtremumTextView.LayoutChange += OnExtremumLayoutChanged;

            MinimumExtremumTextView.TextChanged += OnExtremumTextChanged;
            MaximumExtremumTextView.TextChanged += OnExtremumTextChanged;
        }

        private void OnExtremumTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateExtremums();
        }

        private void OnExtremumLayoutChanged(object sender, LayoutChangeEventArgs e)
        {
            UpdateExtremums();
        }

        /// <summary>
        /// Hands the same context to the canvas and both axes again; the canvas's setter
        /// invalidates it, so it redraws with the new mappings.
        /// </summary>
        private void OnCanvasUpdated()
        {
            CanvasView.SetCanvasContext(_canvasContext);
            XAxis.SetCanvasContext(_canvasContext);
            YAxis.SetCanvasContext(_canvasContext);
            UpdateExtremums();
        }

        /// <summary>
        /// Both positions are computed before visibility. Because each pass may call
        /// ResetExtremums, the maximum pass with a default maximum clears the dots that the minimum
        /// pass has just set.
        /// </summary>
        private void UpdateExtremums()
        {
            UpdateMinimumExtremum();
            UpdateMaximumExtremum();
            UpdateExtremumsVisibility();
        }

        /// <summary>
        /// X-axis label positions become vertical grid lines, and Y-axis label positions become
        /// horizontal ones.
        /// </summary>
        private void OnXAxisLabelPositionsChanged()
        {
            CanvasView.SetVerticalLines(XAxis.LabelPositions);
        }

        private void OnYAxisLabelPositionsChanged()
        {
            CanvasView.SetHorizontalLines(YAxis.LabelPositions);
        }

        /// <summary>
        /// Removes every handler added in OnLayoutAttachedToWindow before the base detach, so a
        /// detached view receives no further updates.
        /// </summary>
        protected override void OnLayoutDetachedFromWindow()
        {
            _canvasContext.Updated -= OnCanvasUpdated;
            XAxis.LabelPositionsChanged -= OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged -= OnYAxisLabelPositionsChanged;

            MinimumExtremumTextView.TextChanged -= OnExtremumTextChanged;
            MaximumExtremumTextView.TextChanged -= OnExtremumTextChanged;

            MinimumExtremumTextView.LayoutChange -= OnExtremumLayoutChanged;
            MaximumExtremumTextView.LayoutChange -= OnExtremumLayoutChanged;

            base.OnLayoutDetachedFromWindow();
        }
        #endregion

        /// <summary>
        /// Each access searches the view tree by id again; the result is not cached.
        /// </summary>
        private ExtendedRoiChartCanvasView CanvasView => FindViewById<ExtendedRoiChartCanvasView>(Resource.Id.Canvas);

        private RoiChartXAxis XAxis => FindViewById<RoiChartXAxis>(Resource.Id.XAxis);

        private RoiChartYAxis YAxis => FindViewById<RoiChartYAxis>(Resource.Id.YAxis);

        private FrameLayout ExtremumFrameLayout => FindViewById<FrameLayout>(Resource.Id.ExtremumFrameLayout);

        private TextView MinimumExtremumTextView => FindViewById<TextView>(Resource.Id.MinimumExtremumTextView);

        private TextView MaximumExtremumTextView => FindViewById<TextView>(Resource.Id.MaximumExtremumTextView);
    }
}
