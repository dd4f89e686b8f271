/*
 * Adds an optional close button and an invalid-state image on top of the label that the base class
 * draws at YPixel. The button drawer and all sizes are loaded in OnAttachedToWindow, so before
 * attach no button is drawn and the sizes are zero. Each OnDraw first clears the stored button
 * bounds and then records them again. OnTouchEvent tests touches against those stored bounds, so a
 * tap only counts where the last frame actually drew the button.
 */
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
	public abstract class ClosableTradeInformationViewBase : TradeInformationViewBase
	{
		/// <summary>
		/// Loaded once in the constructor. DrawInvalidStateImageIfNeed draws it at its own pixel
		/// size, with its top placed half a configured size above YPixel.
		/// </summary>
		private readonly Bitmap _crossedCircleBitmap;
		private float _bigMargin;
		private System.Drawing.RectangleF _closeButtonBounds;
		private CloseButtonDrawer _closeButtonDrawer;
		private float _closeButtonMarginStart;
		private float _crossedCircleSize;
		private float _yAxisWidth;

		protected ClosableTradeInformationViewBase(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			_crossedCircleBitmap = BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.cross_in_circle);
		}

		public ICommand CloseCommand { get; set; }

		protected virtual bool IsNeedToDrawCloseButton => CloseCommand?.CanExecute(null) ?? false;

		protected virtual bool IsNeedToDrawInvalidStateImage => false;

		protected abstract Paint GetCrossStrokePaint();

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			_closeButtonDrawer = new CloseButtonDrawer(Resources);
			_closeButtonMarginStart = Resources?.GetDimension(Resource.Dimension.chart_trade_close_button_margin_start) ?? 0f;
			_yAxisWidth = Resources?.GetDimension(Resource.Dimension.chart_yaxis_width) ?? 0f;
			_bigMargin = Resources?.GetDimension(Resource.Dimension.margin_big) ?? 0f;
			_crossedCircleSize = Resources?.GetDimension(Resource.Dimension.chart_trade_crossed_circle_size) ?? 0f;
		}

		protected override void OnDraw(Canvas canvas)
		{
			// Cleared first so that a frame which skips the button, or returns early off-screen,
			// leaves no stale hit area for OnTouchEvent.
			_closeButtonBounds = System.Drawing.RectangleF.Empty;
			if (!IsInVisibleArea(YPixel) ||
			    canvas == null)
			{
				return;
			}

			base.OnDraw(canvas);
			if (IsNeedToDrawCloseButton && _closeButtonDrawer != null)
			{
				var crossStrokePaint = GetCrossStrokePaint();
				var rectangleStrokePaint = GetRectangleStrokePaint();
				var fillOrderPaint = GetFillPaint();
				// The button's start is the drawn label width plus a margin, so it sits just right
				// of the rectangle.
				var totalWidthWithMargin = RectangleDrawResult.TotalWidth + _closeButtonMarginStart;
				var closeButtonResult = _closeButtonDrawer.Draw(
					canvas,
					totalWidthWithMargin,
					YPixel,
					fillOrderPaint,
					rectangleStrokePaint,
					crossStrokePaint);

				_closeButtonBounds = closeButtonResult.Bounds;
			}

			DrawInvalidStateImageIfNeed(canvas);
		}

		private void DrawInvalidStateImageIfNeed(Canvas canvas)
		{
			if (!IsNeedToDrawInvalidStateImage)
			{
				return;
			}

			// Right-aligned against the y axis. For example, Right 1000, size 40, margin 16 and
			// axis 60 give left = 1000 - 40 - 16 - 60 = 884.
			var left = Right - _crossedCircleSize - _bigMargin - _yAxisWidth;
			var top = YPixel - (_crossedCircleSize * 0.5f);
			canvas.DrawBitmap(_crossedCircleBitmap, left, top, GetFillPaint());
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			var x = e?.GetX() ?? 0f;
			var y = e?.GetY() ?? 0f;

			// CanExecute is checked again because it may have changed since the last draw. The
			// event still goes to the base afterwards, so normal touch handling continues.
			if (IsNeedToDrawCloseButton &&
			    _closeButtonBounds.Contains(x, y) &&
			    CloseCommand is { } closeCommand &&
			    closeCommand.CanExecute(null))
			{
				closeCommand.Execute(null);
			}

			return base.OnTouchEvent(e);
		}
	}
}
