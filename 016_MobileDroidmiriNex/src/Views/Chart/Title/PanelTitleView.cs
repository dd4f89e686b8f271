/*
 * Draws one panel's title followed by its visible values, each value in its own color and
 * separated by commas. The view redraws on property changes of the title view model, its colors
 * and each value view model, and it drops these handlers when detached from the window. Text
 * widths come from the bounds measurement of a paint key, cached in a per-view dictionary. Drawing
 * advances an x cursor by those widths, and the measured height comes from the full combined text.
 */
using Android.Content;
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Title;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Mobile.Domain;
using Mobile.ViewModels.Chart.Panels;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Title
{
    public class PanelTitleView : ViewWithMemoryTracking
    {
        private const string SeparatorText = ", ";
        /// <summary>
        /// Bound measurement gives a trailing space no width, so an underscore takes its place when
        /// widths are measured; it is only measured, never drawn.
        /// </summary>
        private const string SpaceThatIsNotIgnoredByGetTextBounds = "_";
        private const string SeparatorTextForMeasure = "," + SpaceThatIsNotIgnoredByGetTextBounds;
        
        private readonly IPanelTitleViewModel _panelTitleViewModel;
        private readonly float _textSize;
        
        /// <summary>
        /// Caches text bounds per string and paint key across measure and draw passes.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new();

        public PanelTitleView(Context context, IPanelTitleViewModel panelTitleViewModel) : base(context)
        {
            _textSize = Resources.GetDimension(Resource.Dimension.AxisLabelsFontSize);
            _panelTitleViewModel = panelTitleViewModel;
            
            SubscribeToViewModel();
        }

        private (PaintKey, Paint) GetHeaderPaint()
        {
            // The key is rebuilt from the current foreground color on every call, so the draw
            // after a colors change picks up the matching paint from the cache.
            var paintKey = PaintFactory.CreateForText(_panelTitleViewModel.ColorsViewModel.Configuration.PanelTitleForeground.ToAndroidColor(), _textSize);
            return (paintKey, PaintCache.Instance.GetImmutablePaint(in paintKey));
        }
        
        private (PaintKey PaintKey, Paint Paint) GetValuePaint(Color color)
        {
            var paintKey = PaintFactory.CreateForText(color, _textSize);
            return (paintKey, PaintCache.Instance.GetImmutablePaint(in paintKey));
        }

        private void SubscribeToViewModel()
        {
            _panelTitleViewModel.PropertyChanged += OnViewModelPropertyChanged;
            _panelTitleViewModel.ColorsViewModel.PropertyChanged += OnViewModelPropertyChanged;
            foreach (var panelValueViewModel in _panelTitleViewModel.Values)
                panelValueViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }
        
        private void UnsubscribeFromViewModel()
        {
            _panelTitleViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            _panelTitleViewModel.ColorsViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            foreach (var panelValueViewModel in _panelTitleViewModel.Values)
                panelValueViewModel.PropertyChanged -= OnViewModelPropertyChanged;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = MeasureSpec.GetSize(widthMeasureSpec);

            var text = GetFullText();
            var (headerPaintKey, _) = GetHeaderPaint();
            var textBounds = headerPaintKey.GetTextBounds(text, _textBoundsCache);
            
            // Height is 1.5 times the bound height of the full text, for example 20 px gives 30.
            // In a checked context an out-of-range value throws instead of wrapping.
            var height = checked((int) (textBounds.Height() * 1.5));
            SetMeasuredDimension(width, height);
        }

        private string GetFullText()
        {
            var visibleValueViewModels = _panelTitleViewModel.Values.Where(v => v.IsVisible);
            // Visible values are joined with the same separator Draw uses, so the measured height
            // covers the drawn text.
            return $"{_panelTitleViewModel.Title} {string.Join(SeparatorText, visibleValueViewModels.Select(v => v.DisplayValue))}";
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            UnsubscribeFromViewModel();
        }

        public override void Draw(Canvas canvas)
        {
            var (headerPaintKey, headerPaint) = GetHeaderPaint();
            // Measuring the title with the underscore appended gives the x where the first value
            // starts, leaving one space-width gap after the title.
            var titleBounds = headerPaintKey.GetTextBounds($"{_panelTitleViewModel.Title}{SpaceThatIsNotIgnoredByGetTextBounds}", _textBoundsCache);

            var fullTextBounds = headerPaintKey.GetTextBounds(GetFullText(), _textBoundsCache);
            // All text shares one baseline at the full text's bound height, measured with the
            // header paint.
            var height = fullTextBounds.Height();
            var currentX = titleBounds.Width();

            canvas.DrawText(_panelTitleViewModel.Title, 0, height, headerPaint);
            
            var isSeparatorNeeded = false;
            (PaintKey PaintKey, Paint Paint) valuePaintTuple = default;

            foreach (var panelValueViewModel in _panelTitleViewModel.Values)
            {
                // Values with empty text are skipped entirely, so they add neither text nor a
                // separator.
                if (!string.IsNullOrEmpty(panelValueViewModel.DisplayValue) && panelValueViewModel.IsVisible)
                {
                    if (isSeparatorNeeded)
                    {
                        canvas.DrawText(SeparatorText, currentX, height, valuePaintTuple.Paint);
                        // The cursor moves by the width of the underscore variant so that the
                        // separator's trailing space is counted.
                        currentX += valuePaintTuple.PaintKey.GetTextBounds(SeparatorTextForMeasure, _textBoundsCache).Width();
                    }

                    var valueColor = panelValueViewModel.Color.ToAndroidColor();
                    var currentPaintTuple = GetValuePaint(valueColor);
                    canvas.DrawText(panelValueViewModel.DisplayValue, currentX, height, currentPaintTuple.Paint);
                    currentX += currentPaintTuple.PaintKey.GetTextBounds(panelValueViewModel.DisplayValue, _textBoundsCache).Width();

                    isSeparatorNeeded = true;
                    valuePaintTuple = currentPaintTuple;
                }
            }
        }
    }
}
