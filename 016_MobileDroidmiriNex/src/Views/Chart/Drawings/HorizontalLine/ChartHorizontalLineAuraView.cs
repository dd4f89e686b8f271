/*
 * Highlights a horizontal chart line with a filled band of Color, 48 pixels tall and centred on
 * the row that the panel's price transformation gives for Price. The band spans from the left edge
 * to the start of the y-axis strip. Bound Price, PanelContext and Color changes and
 * price-transformation events all invalidate the view, so OnDraw recomputes the band. The y-axis
 * width is loaded from resources on attach.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.HorizontalLine
{
    public class ChartHorizontalLineAuraView : ViewWithMemoryTracking, IPriceTransformationChangedListener
    {
        public ChartHorizontalLineAuraView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            
        }

        [UsedImplicitly]
        public double Price
        {
            get { return _price; }
            set
            {
                if (_price == value)
                {
                    return;
                }
                _price = value;
                Invalidate();
            }
        }

        [MvvmCross.Binding.Attributes.MvxSetToNullAfterBinding]
        [UsedImplicitly]
        public IPanelContext PanelContext
        {
            get { return _panelContext; }
            set
            {
                // Unsubscribing from the old context before subscribing to the new one keeps a
                // single live subscription; assigning null only detaches.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                Invalidate();
            }
        }
           
        public Color Color
        {
            get { return _color; }
            // Unlike Price, there is no equality check, so every assignment redraws.
            set { _color = value; Invalidate(); }
        }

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

            var lineY = (float)PanelContext.YTransformation.GetPixelByPrice(Price);
            // Only the centre row is tested, so a line within 24 pixels of an edge still draws and
            // the canvas clips the band.
            if (lineY < 0 || lineY > Height)
            {
                return;
            }
           
            var paint = PaintCache.Instance.GetImmutableFillPaint(Color);
            
            var auraWidth = Width - _yAxisWidth;
            // Example: a line at y = 200 gives a band from 176 to 224, drawn with a paint taken
            // from PaintCache rather than created here.
            var top = lineY - 24;
            var bottom = lineY + 24;
            
            canvas.DrawRect(0, top, auraWidth, bottom, paint);
        }

        private IPanelContext _panelContext;
        private Color _color;
        private double _price;
        private float _yAxisWidth;
    }
}
