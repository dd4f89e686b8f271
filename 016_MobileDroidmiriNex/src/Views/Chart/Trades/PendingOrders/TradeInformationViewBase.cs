/*
 * Base for chart labels drawn at a vertical pixel position. SetPositionY stores the position and
 * decides whether a redraw is needed. OnDraw skips drawing when the position is outside 0..Height
 * or the view is not yet attached. Otherwise it hands the row from CreateDrawableItems to a
 * RectangleDrawer and keeps the result for subclasses, which supply the items and paints.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
	public abstract class TradeInformationViewBase : ViewWithMemoryTracking
	{
		private bool _lastIsYPixelVisible;
		private double _price;
		private RectangleDrawer _rectangleDrawer;
		protected readonly Dictionary<StringPaintKeyKey, Rect> TextBoundsCache = new();

		/// <summary>
		/// -1 means no position yet. IsInVisibleArea rejects it, so nothing is drawn until
		/// SetPositionY gives a value between 0 and Height.
		/// </summary>
		protected float YPixel = -1f;

		protected RectangleDrawResult RectangleDrawResult;
		protected IDrawableItem[] DrawableItems { get; set; } = new IDrawableItem[0];

		protected TradeInformationViewBase(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public double Price
		{
			get => _price;
			set
			{
				if (_price == value)
				{
					return;
				}
				_price = value;
				Invalidate();
				OnPriceChanged();
			}
		}

		protected abstract IDrawableItem[] CreateDrawableItems(Resources resources);
		protected virtual void OnPriceChanged()
		{
		}

		protected abstract Paint GetFillPaint();
		protected abstract Paint GetRectangleStrokePaint();

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			if (Resources == null)
			{
				return;
			}

			// A row already set by a subclass is kept. Only an empty row is created here.
			if (DrawableItems.Length == 0)
			{
				DrawableItems = CreateDrawableItems(Resources);
			}

			_rectangleDrawer = new RectangleDrawer(Resources);
		}

		protected override void OnDraw(Canvas canvas)
		{
			using var trace = SystemTrace.Measure();
			if (!IsInVisibleArea(YPixel) ||
			    _rectangleDrawer == null ||
			    canvas == null)
			{
				return;
			}

			var rectangleStrokePaint = GetRectangleStrokePaint();
			var fillOrderPaint = GetFillPaint();

			RectangleDrawResult = _rectangleDrawer.Draw(
				DrawableItems,
				canvas,
				YPixel,
				rectangleStrokePaint,
				fillOrderPaint);
			// Recording this makes the first later move off-screen trigger one more redraw, which
			// clears the old label.
			_lastIsYPixelVisible = true;
		}

		private void InvalidateIfNeeded(float yPixel)
		{
			var isVisible = IsInVisibleArea(yPixel);
			// Redraws on every move while visible, and once when the position leaves the view. For
			// example, moving from visible to -5 invalidates because the flag flips; moving again
			// to -10 does nothing because the flag is already false.
			if (_lastIsYPixelVisible != isVisible || isVisible)
			{
				_lastIsYPixelVisible = isVisible;
				Invalidate();
			}
		}

		public void SetPositionY(float yPixel)
		{
			if (YPixel == yPixel)
			{
				return;
			}
			YPixel = yPixel;
			InvalidateIfNeeded(yPixel);
		}

		protected bool IsInVisibleArea(float yPixel) => yPixel >= 0 && yPixel <= Height;
	}
}
