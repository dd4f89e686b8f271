/*
 * Draws a ten-segment bar in which the first Value segments use the selected colour and the rest
 * use the unselected one. Segment sizes are fractions of the width, recalculated on every size
 * change, and setting Value redraws only when the value changes.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists
{
    using Android.Content;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Mobile.Droid.miriNex.Extensions;

    using JetBrains.Annotations;

    using Mobile.Droid.miriNex.Services;

    [Register("ctrader." + nameof(ProgressBarCanvasView))]
    public class ProgressBarCanvasView : View
    {
        private const int Count = 10;
        /// <summary>
        /// Ten items at 7% of the width plus nine gaps at 3.3% span 99.7% of it. At 1000 px each
        /// item is 70 px wide and each step is 103 px, so the last item ends at 997 px.
        /// </summary>
        private const float ItemPart = 0.07f;
        private const float SeparatorPart = 0.033f;
        private const int SelectedColorId = Resource.Color.selectable_type_line;
        private const int UnselectedColorId = Resource.Color.control_secondary_normal;
        private int _width;
        private int _height;
        private float _itemWidth;
        private float _itemWithSeparatorWidth;
        private int? _value;

        public ProgressBarCanvasView(Context context, IAttributeSet attrs)
            : base(context, attrs) { }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            _width = width;
            _height = height;
            _itemWidth = ItemPart * _width;
            _itemWithSeparatorWidth = (ItemPart + SeparatorPart) * _width;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // A null Value draws nothing. A Value of 3 fills items 0 to 2, zero or less fills
            // none, and 10 or more fills all ten.
            if (!_value.HasValue)
            {
                return;
            }

            for (var i = 0; i < Count; ++i)
            {
                var x = _itemWithSeparatorWidth * i;
                var rect = new RectF(x, 0, x + _itemWidth, _height);
                var paint = new Paint();
                paint.SetStyle(Paint.Style.Fill);
                paint.Color = (i < _value.Value ? SelectedColorId : UnselectedColorId).ColorFromResourceId();

                canvas.DrawRect(rect, paint);
            }
        }

        public int? Value
        {
            get => _value;
            [UsedImplicitly]
            set
            {
                // An equal value returns early, which avoids an unneeded Invalidate.
                if (_value == value)
                {
                    return;
                }

                _value = value;
                Invalidate();
            }
        }
    }
}
