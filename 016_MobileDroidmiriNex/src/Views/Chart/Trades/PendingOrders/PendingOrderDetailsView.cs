/*
 * Draws a pending order's label on the chart as a row of margins, the size text and an order-type
 * icon, with a grip icon added in front while selected. Property setters store state and call
 * Invalidate. TradeSide and IsValidOrder also recolour the grip, the icon and the size text, and
 * IsSelected rebuilds the item row. The close button is switched off for this view, and an invalid
 * order shows the base class's crossed-circle image. After each draw BoundsChanged is raised so
 * listeners can read Bounds from the latest rectangle.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Common.Domain;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
	public class PendingOrderDetailsView : ClosableTradeInformationViewBase, IViewWithBounds
	{
		private readonly DrawableBitmap _drawableGrip;
		private readonly DrawableBitmap _drawableOrderType;
		private readonly DrawableText _drawableSize;
		private readonly Color _invalidStateColor;
		private Color _backgroundColor;
		private bool _isSelected;
		private bool _isValidOrder;
		private PendingOrderTypeWithTradeSide _pendingOrderTypeWithTradeSide;
		private TradeSide _tradeSide;

		public PendingOrderDetailsView(Context context, IAttributeSet attributeSet = null)
			: base(context, attributeSet)
		{
			_drawableSize = DrawableTextFactory.Create(Resource.Color.chart_order_size_text, TextBoundsCache);
			_drawableOrderType = new DrawableBitmap();
			_drawableGrip = new DrawableBitmap();
			_drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.ic_chart_grip));
			_invalidStateColor = Resource.Color.chart_invalid_order.ColorFromResourceId();
		}

		/// <summary>
		/// Always false, so the base never draws the button and OnTouchEvent never runs
		/// CloseCommand for this view.
		/// </summary>
		protected override bool IsNeedToDrawCloseButton => false;

		protected override bool IsNeedToDrawInvalidStateImage => !_isValidOrder;

		public bool IsValidOrder
		{
			set
			{
				if (_isValidOrder == value)
				{
					return;
				}

				_isValidOrder = value;
				// Validity chooses the colour in GetOrderColor, so the paints are rebuilt before
				// the redraw.
				UpdateImagePaints();
				Invalidate();
			}
		}

		public Color BackgroundColor
		{
			set
			{
				_backgroundColor = value;
				Invalidate();
			}
		}

		public bool IsSelected
		{
			set
			{
				if (_isSelected == value)
				{
					return;
				}
				_isSelected = value;
				// The row depends on selection, so it is rebuilt here. If Resources is still null
				// the rebuild is skipped, and the base creates the row on attach because it is
				// still empty.
				RecreateDrawableItems();
				Invalidate();
			}
		}

		public TradeSide TradeSide
		{
			set
			{
				_tradeSide = value;
				// There is no equality check here, so every set rebuilds the paints even when the
				// side is unchanged.
				UpdateImagePaints();
				Invalidate();
			}
		}

		public string FormattedSize
		{
			set
			{
				_drawableSize.Text = value;
				Invalidate();
			}
		}

		public PendingOrderTypeWithTradeSide PendingOrderTypeWithTradeSide
		{
			set
			{
				_pendingOrderTypeWithTradeSide = value;
				// The converter picks the bitmap from the type and side together. Its tint comes
				// separately from UpdateImagePaints.
				_drawableOrderType.SetBitmap(OrderTypeWithTradeSideToImageConverter.ToBitmap(_pendingOrderTypeWithTradeSide));
				Invalidate();
			}
		}

		protected override IDrawableItem[] CreateDrawableItems(Resources resources)
		{
			return _isSelected
				? CreateItemsForExpandedMode(resources)
				: CreateItemsForCompactMode(resources);
		}

		private IDrawableItem[] CreateItemsForExpandedMode(Resources resources)
		{
			return new IDrawableItem[]
			{
				MarginFactory.CreateStandard().ApplyResources(resources),
				_drawableGrip.ApplyResources(resources),
				MarginFactory.CreateBig().ApplyResources(resources),
				_drawableSize.ApplyResources(resources),
				MarginFactory.CreateStandard().ApplyResources(resources),
				_drawableOrderType.ApplyResources(resources),
				MarginFactory.CreateSmall().ApplyResources(resources)
			};
		}

		private IDrawableItem[] CreateItemsForCompactMode(Resources resources)
		{
			return new IDrawableItem[]
			{
				MarginFactory.CreateStandard().ApplyResources(resources),
				_drawableSize.ApplyResources(resources),
				MarginFactory.CreateStandard().ApplyResources(resources),
				_drawableOrderType.ApplyResources(resources),
				MarginFactory.CreateSmall().ApplyResources(resources)
			};
		}

		private Paint CreateGripPaint(Color colorId)
		{
			var gripPaint = new Paint();
			// SrcIn with a solid colour keeps the bitmap's alpha and replaces its pixels with the
			// order colour, so the icon shape stays and only its colour changes.
			var orderTypeFilter = new PorterDuffColorFilter(colorId, PorterDuff.Mode.SrcIn);
			gripPaint.SetColorFilter(orderTypeFilter);
			return gripPaint;
		}

		/// <summary>
		/// Left, top and height come from the last drawn rectangle, but the width is the whole view
		/// width, so the reported bounds reach the view's right edge.
		/// </summary>
		public Bounds Bounds => Bounds.CreateByCoordinateAndSize(
			RectangleDrawResult.Bounds.Left,
			RectangleDrawResult.Bounds.Top,
			Width,
			RectangleDrawResult.Bounds.Height);

		public event Action BoundsChanged;

		protected override Paint GetFillPaint()
		{
			return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
		}

		protected override Paint GetCrossStrokePaint()
		{
			return PaintCache.Instance.GetImmutableStrokePaint(GetOrderColor());
		}

		protected override Paint GetRectangleStrokePaint()
		{
			return GetCrossStrokePaint();
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);
			// Raised after every draw, because RectangleDrawResult, and therefore Bounds, only
			// changes inside the base OnDraw.
			BoundsChanged.Raise();
		}

		private void RecreateDrawableItems()
		{
			if (Resources != null)
			{
				DrawableItems = CreateDrawableItems(Resources);
			}
		}

		private void UpdateImagePaints()
		{
			var color = GetOrderColor();
			// One paint object is shared by both bitmaps, so the grip and the order-type icon
			// always carry the same tint.
			var paint = CreateGripPaint(color);
			_drawableGrip.Paint = paint;
			_drawableOrderType.Paint = paint;
			_drawableSize.SetPaintKey(PaintFactory.CreateForText(color));
		}

		private Color GetOrderColor()
		{
			// A valid order takes its trade side's colour. An invalid one takes the invalid-order
			// colour whatever the side.
			return _isValidOrder
				? _tradeSide.ToColor()
				: _invalidStateColor;
		}
	}
}
