/*
 * Draws a position's label on a chart as a row of drawable items: a size text and a trade-side
 * arrow when not selected, with pips and profit texts added between separators when selected.
 * Bound setters update the drawable objects this view keeps and call Invalidate, while IsSelected
 * rebuilds the item list. The label's vertical position follows the price through the panel
 * context's Y transformation. It is recomputed when the context is set, when the price changes, or
 * when the transformation notifies this listener. After every draw it raises BoundsChanged so a
 * container can read the current Bounds.
 */
using Android.Graphics;
using Android.Util;
using Common.Domain;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.MvcAbstractions;
using MvvmCross.Binding.Attributes;
using System;
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice
{
    /// <summary>
    /// Acts as an IPriceTransformationChangedListener of the panel context, so it stays registered
    /// for as long as a context is assigned; assigning null to PanelContext removes that
    /// registration.
    /// </summary>
    public class PositionDetailsView : TradeInformationViewBase, IViewWithBounds, IPriceTransformationChangedListener
    {
        private bool _isSelected;
        private IPanelContext _panelContext;
        
        private readonly DrawableText _drawablePips;
        private readonly DrawableText _drawableProfit;
        private readonly DrawableText _drawableSize;
        private readonly DrawableBitmap _drawableTradeSide;
        
        private TradeSide _tradeSide;
        
        public PositionDetailsView(Android.Content.Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            // The same resource value is passed to all three text factories, so the size, pips and
            // profit texts are created alike.
            var size = Resource.Color.fragment_background;

            _drawableSize = DrawableTextFactory.Create(size, TextBoundsCache);
            _drawablePips = DrawableTextFactory.Create(size, TextBoundsCache);
            _drawableProfit = DrawableTextFactory.Create(size, TextBoundsCache);

            // The bitmap itself is supplied later by the TradeSide setter.
            _drawableTradeSide = new DrawableBitmap();
        }
        
        public string Size 
        { 
            set 
            {
                _drawableSize.Text = value;

                Invalidate();
            } 
        }
        
        public TradeSide TradeSide
        {
            set
            {
                // The trade side is stored because GetFillPaint also reads it to pick the
                // background colour.
                _tradeSide = value;

                _drawableTradeSide.SetBitmap(TradeSideToArrowImageConverter.ToBitmap(_tradeSide));

                Invalidate();
            } 
        }
        
        public bool IsSelected 
        { 
            set 
            {
                // An unchanged value returns early, because each rebuild allocates new margin and
                // separator items and triggers a redraw.
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;

                // Swaps between the compact and expanded lists; the text objects are reused, so
                // texts set earlier carry over to the new list.
                RecreateDrawableItems();
                Invalidate();
            } 
        }
        
        public string Pips    
        { 
            set 
            {
                _drawablePips.Text = value;

                Invalidate();
            } 
        }
        
        public string Profit  
        { 
            set 
            {
                _drawableProfit.Text = value;

                Invalidate();
            } 
        }
        
        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext 
        { 
            set 
            {
                // The listener is removed from the old context before replacing it, so switching
                // contexts leaves a single registration, and a null value only unsubscribes.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                
                _panelContext = value;

                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                // Repositions at once because the new context may map the current price to a
                // different pixel.
                UpdatePriceInPixel();
            } 
        }

        public event Action BoundsChanged;
        /// <summary>
        /// Left, top and height come from the last drawn rectangle, but width is the full view
        /// width rather than the rectangle's.
        /// </summary>
        public Bounds Bounds => Bounds.CreateByCoordinateAndSize(
            RectangleDrawResult.Bounds.Left, 
            RectangleDrawResult.Bounds.Top, 
            Width, 
            RectangleDrawResult.Bounds.Height);
        
        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }
        
        protected override void OnPriceChanged()
        {
            base.OnPriceChanged();
            
            UpdatePriceInPixel();
        }

        private void RecreateDrawableItems()
        {
            DrawableItems = CreateDrawableItems(Resources);
        }

        protected override IDrawableItem[] CreateDrawableItems(Android.Content.Res.Resources resources)
        {
            // Without resources no item can be styled, so an empty array is returned instead of
            // unstyled items.
            if (resources == null)
            {
                return new IDrawableItem[0];
            }
            
            if (!_isSelected)
            {
                return CreateItemsForCompactMode(resources);
            }
            
            return CreateItemsForExpandedMode(resources);
        }

        private IDrawableItem[] CreateItemsForCompactMode(Android.Content.Res.Resources resources)
        {
            // Compact mode has five items: big margin, size text, standard margin, arrow, small
            // margin.
            return new IDrawableItem[]
            {
                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),
                
                _drawableSize
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateStandard()
                    .ApplyResources(resources),
                
                _drawableTradeSide
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateSmall()
                    .ApplyResources(resources)
            };
        }
        
        private IDrawableItem[] CreateItemsForExpandedMode(Android.Content.Res.Resources resources)
        {
            // Expanded mode has thirteen items: the compact row up to the arrow, then a pips
            // section and a profit section. Each section is opened by a separator and padded by
            // big margins, and the row ends with a big margin.
            return new IDrawableItem[]
            {
                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),
                
                _drawableSize
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateStandard()
                    .ApplyResources(resources),
                
                _drawableTradeSide
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateStandard()
                    .ApplyResources(resources),
                
                DrawableSeparatorFactory
                    .CreateForEntryPrice()
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),
                
                _drawablePips
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),
                
                DrawableSeparatorFactory
                    .CreateForEntryPrice()
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources),
                
                _drawableProfit
                    .ApplyResources(resources),
                
                MarginFactory
                    .CreateBig()
                    .ApplyResources(resources)
            };
        }

        protected override Paint GetFillPaint()
        {
            // The fill colour follows the trade side, and the paint comes from the shared
            // PaintCache instance instead of being created on each draw.
            var color = _tradeSide.ToColor();

            return PaintCache
                .Instance
                .GetImmutableFillPaint(color);
        }

        protected override Paint GetRectangleStrokePaint()
        {
            // Returns null in place of a stroke paint for the rectangle.
            return null;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            
            // Raised after the base drawing, so listeners read Bounds from the rectangle just
            // drawn.
            BoundsChanged.Raise();
        }

        private void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();
            
            SetPositionY(priceInPixel);
        }

        private float GetPriceInPixel()
        {
            var yTransformation = _panelContext?.YTransformation;
            if (yTransformation == null)
            {
                // With no context or transformation the position is -1 rather than a real pixel;
                // for example, before PanelContext is bound, SetPositionY receives -1.
                return -1;
            }
            
            // Converts the current Price to a pixel through the transformation and narrows the
            // double result to float.
            return (float)yTransformation.GetPixelByPrice(Price);
        }
    }
}
