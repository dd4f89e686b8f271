/*
 * Draws a protection line's label, whose layout follows ProtectionViewModelState. Dragging and
 * InvalidExpanded show the grip, title, pips and profit separated by lines. The title, pips and
 * profit share one text paint container and every separator shares another, so setting
 * ProtectionColor recolours all of them at once along with the grip. The State setter rebuilds the
 * item row, while the text setters only redraw when the text differs. The close button appears
 * only while Dragging, InvalidExpanded adds the base's crossed-circle image, and BoundsChanged is
 * raised after each draw.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
	public class ProtectionDetailsView : ClosableTradeInformationViewBase, IViewWithBounds
	{
		private readonly DrawableBitmap _drawableGrip;
		private readonly DrawableText _drawablePips;
		private readonly DrawableText _drawableProfit;
		private readonly DrawableText _drawableTitle;
		/// <summary>
		/// Every separator created in CreateItemsForExpandedMode receives this one container, so
		/// separators from any rebuild follow the current protection colour.
		/// </summary>
		private readonly PaintContainer _separatorPaintContainer;
		private readonly PaintContainer _textPaintContainer;
		private Color _backgroundColor;
		private Color _protectionColor;
		private ProtectionViewModelState _state;

		public ProtectionDetailsView(Context context, IAttributeSet attributeSet = null)
			: base(context, attributeSet)
		{
			// The three texts are all given this container, so one SetPaintKey call in
			// ProtectionColor changes their paint together.
			_textPaintContainer = new PaintContainer();
			_separatorPaintContainer = new PaintContainer();
			_drawableTitle = new DrawableText(_textPaintContainer, TextBoundsCache);
			_drawablePips = new DrawableText(_textPaintContainer, TextBoundsCache);
			_drawableProfit = new DrawableText(_textPaintContainer, TextBoundsCache);
			_drawableGrip = new DrawableBitmap();
			_drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.ic_chart_grip));
		}

		public string Title
		{
			set
			{
				if (_drawableTitle.Text == value)
				{
					return;
				}

				_drawableTitle.Text = value;
				Invalidate();
			}
		}

		public string Pips
		{
			set
			{
				if (_drawablePips.Text == value)
				{
					return;
				}

				_drawablePips.Text = value;
				Invalidate();
			}
		}

		public string Profit
		{
			set
			{
				if (_drawableProfit.Text == value)
				{
					return;
				}

				_drawableProfit.Text = value;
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

		public ProtectionViewModelState State
		{
			set
			{
				if (_state == value)
				{
					return;
				}

				_state = value;
				// The layout depends on the state, so the row is rebuilt. If Resources is null the
				// rebuild is skipped, and the base builds the row on attach.
				InvalidateDrawableItems();
				Invalidate();
			}
		}

		/// <summary>
		/// The close button needs both the base condition (the close command can execute) and the
		/// Dragging state (a selected line that can be modified), so an executable command alone does
		/// not show it outside editing.
		/// </summary>
		protected override bool IsNeedToDrawCloseButton => base.IsNeedToDrawCloseButton && _state == ProtectionViewModelState.Dragging;

		/// <summary>
		/// The crossed-circle image follows the state alone, not any separate validity flag.
		/// </summary>
		protected override bool IsNeedToDrawInvalidStateImage => _state == ProtectionViewModelState.InvalidExpanded;

		public Color ProtectionColor
		{
			set
			{
				_protectionColor = value;
				// Text and separators get different paint kinds built from the same colour, and
				// the grip gets a freshly tinted paint.
				_textPaintContainer.SetPaintKey(PaintFactory.CreateForText(_protectionColor));
				_separatorPaintContainer.SetPaintKey(PaintFactory.CreateForChartLine(_protectionColor));
				_drawableGrip.Paint = CreateGripPaint();
				Invalidate();
			}
		}

		/// <summary>
		/// Width is the full view width, not the rectangle's, so the bounds extend to the right
		/// edge. Left, top and height come from the last draw.
		/// </summary>
		public Bounds Bounds => Bounds.CreateByCoordinateAndSize(
			RectangleDrawResult.Bounds.Left,
			RectangleDrawResult.Bounds.Top,
			Width,
			RectangleDrawResult.Bounds.Height);

		public event Action BoundsChanged;

		private Paint CreateGripPaint()
		{
			var paint = new Paint();
			if (PorterDuff.Mode.SrcIn != null)
			{
				var filter = new PorterDuffColorFilter(_protectionColor, PorterDuff.Mode.SrcIn);
				paint.SetColorFilter(filter);
			}

			return paint;
		}

		private void InvalidateDrawableItems()
		{
			if (Resources != null)
			{
				DrawableItems = CreateDrawableItems(Resources);
			}
		}

		protected override IDrawableItem[] CreateDrawableItems(Resources resources)
		{
			// Grip padding is set again on every rebuild, before the row is listed. It becomes 0
			// if Resources is null.
			_drawableGrip.SetVerticalPadding(Resources?.GetDimension(Resource.Dimension.chart_trade_protection_grip_vertical_padding) ?? 0);
			// Dragging and InvalidExpanded use the expanded layout. Every other state shows only the
			// title between two standard margins.
			if (_state == ProtectionViewModelState.Dragging ||
			    _state == ProtectionViewModelState.InvalidExpanded)
			{
				// The builders are lazy iterators that test _state as they run, so ToArray fixes
				// the row for the current state. A later state change needs another rebuild.
				return CreateItemsForExpandedMode(resources).ToArray();
			}

			return CreateItemsForCompactMode(resources).ToArray();
		}

		private IEnumerable<IDrawableItem> CreateItemsForCompactMode(Resources resources)
		{
			yield return MarginFactory.CreateStandard().ApplyResources(resources);
			yield return _drawableTitle.ApplyResources(resources);
			yield return MarginFactory.CreateStandard().ApplyResources(resources);
		}

		/// <summary>
		/// For Dragging the row has 13 items: standard margin, grip, big margin, title, big margin,
		/// separator, big margin, pips, big margin, separator, big margin, profit, big margin.
		/// </summary>
		private IEnumerable<IDrawableItem> CreateItemsForExpandedMode(Resources resources)
		{
			yield return MarginFactory.CreateStandard().ApplyResources(resources);
			if (_state == ProtectionViewModelState.Dragging ||
			    _state == ProtectionViewModelState.Active ||
			    _state == ProtectionViewModelState.Close ||
			    _state == ProtectionViewModelState.InvalidExpanded)
			{
				yield return _drawableGrip.ApplyResources(resources);
				yield return MarginFactory.CreateBig().ApplyResources(resources);
			}

			yield return _drawableTitle.ApplyResources(resources);
			// In Close the pips, profit and both separators are left out, and the title is
			// followed by a single big margin.
			if (_state != ProtectionViewModelState.Close)
			{
				yield return MarginFactory.CreateBig().ApplyResources(resources);
				// A new separator is created on each rebuild, but all of them share
				// _separatorPaintContainer and so follow the current colour.
				yield return DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources);
				yield return MarginFactory.CreateBig().ApplyResources(resources);
				yield return _drawablePips.ApplyResources(resources);
				yield return MarginFactory.CreateBig().ApplyResources(resources);
				yield return DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources);
				yield return MarginFactory.CreateBig().ApplyResources(resources);
				yield return _drawableProfit.ApplyResources(resources);
                yield return MarginFactory.CreateBig().ApplyResources(resources);
            }
            else
			{
                yield return MarginFactory.CreateBig().ApplyResources(resources);
            }
		}

		protected override Paint GetFillPaint()
		{
			return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
		}

		protected override Paint GetRectangleStrokePaint()
		{
			// The rectangle border and the close-button cross use the same stroke paint in the
			// protection colour.
			return GetCrossStrokePaint();
		}

		protected override Paint GetCrossStrokePaint()
		{
			return PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);
			// Raised after every draw because Bounds reads the RectangleDrawResult that the base
			// OnDraw updates.
			BoundsChanged.Raise();
		}
	}
}
