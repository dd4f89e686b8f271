/*
 * Draws one anchor marker for a horizontal chart line. Its row is the pixel that the panel's price
 * transformation gives for Price, and it is centred horizontally in the area left of the y-axis
 * strip. Price and PanelContext arrive through MvvmCross bindings, and this view also subscribes
 * to price-transformation events through PanelContext. Any of these changes only invalidates the
 * view, so OnDraw recomputes the position. The y-axis width is read from resources when the view
 * is attached to a window and stays 0 until then.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.HorizontalLine
{
    public class ChartHorizontalLineAnchorPointView : ViewWithMemoryTracking, IPriceTransformationChangedListener
    {
        public ChartHorizontalLineAnchorPointView(Context context, IAttributeSet attrs) : base(context, attrs)
        { }
        
        public void OnYTransformationChanged()
        {
            Invalidate();
        }
        
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            if (Resources != null)
            {
                _yAxisWidth = Resources.GetDimension(Resource.Dimension.y_axis_width);
            }
        }
        
        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null || PanelContext == null)
            {
                return;
            }
            // The price is mapped to a row first, and nothing is drawn when that row falls outside
            // the view; for example, with Height 400 a price mapped to -10 or 410 returns early.
            var lineY = (float)PanelContext.YTransformation.GetPixelByPrice(Price);
            if (lineY < 0 || lineY > Height)
            {
                return;
            }

            // Example: Width 1000 and a y-axis width of 100 put the anchor at x = 450.
            var lineX = (Width - _yAxisWidth) / 2f;
            
            canvas.DrawAnchorPoint(lineX, lineY);
        }

        [UsedImplicitly]
        public double Price
        {
            get { return _price; }
            set
            {
                // Exact comparison skips redundant redraws; a NaN price never compares equal, so
                // assigning NaN always invalidates.
                if (_price == value)
                {
                    return;
                }
                _price = value;
                Invalidate();
            }
        }
        
        private IPanelContext _panelContext;
        private double _price;
        private float _yAxisWidth;

        [MvvmCross.Binding.Attributes.MvxSetToNullAfterBinding]
        [UsedImplicitly]
        public IPanelContext PanelContext
        {
            get { return _panelContext; }
            set
            {
                // The old context is unsubscribed before the new one is stored, so the view
                // listens to at most one context; assigning null, as MvvmCross does after binding,
                // only detaches.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                Invalidate();
            }
        }
    }
}
