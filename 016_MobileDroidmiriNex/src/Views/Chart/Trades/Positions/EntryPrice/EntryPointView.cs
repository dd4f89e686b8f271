/*
 * Draws a position's entry point as a filled circle at the pixel mapped from its price and UTC
 * time. The setters store a value and redraw only when it changes. Attaching a panel context
 * subscribes the view to price and date-time transformation changes, which redraw it only when
 * needed. Buy positions use the buy colour and every other side uses the sell colour.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Services.Performance;
using MvvmCross.Binding.Attributes;

using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice
{
	public class EntryPointView : ViewWithMemoryTracking, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
	{
		/// <summary>
		/// Both dimensions stay 0 when application resources are unavailable, which draws a
		/// zero-radius circle and puts no margin for the y axis.
		/// </summary>
		private readonly float _pointRadius;
		private readonly float _yAxisWidth;

		/// <summary>
		/// Remembers whether the point was on screen at the last draw, so a pan off screen triggers
		/// exactly one erase.
		/// </summary>
		private bool _lastIsYPixelVisible;

		private  Paint _negativePaint;
		private IPanelContext _panelContext;

		private  Paint _positivePaint;
		private double _price;

		private DateTime _timeInUtc;

		private TradeSide _tradeSide;

		public EntryPointView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
			var resources = ApplicationContext.Instance.Resources;

			if(resources != null)
			{
				_pointRadius = resources.GetDimension(Resource.Dimension.default_circle_radius);
				_yAxisWidth = resources.GetDimension(Resource.Dimension.y_axis_default_width);
			}
		}

		/// <summary>
		/// Each paint is fetched from the shared cache on first use and kept for later draws.
		/// </summary>
		private Paint PositivePaint => _positivePaint ?? (_positivePaint = PaintCache.Instance.GetImmutableFillPaint(TradeSide.Buy.ToColor()));

		private Paint NegativePaint => _negativePaint ?? (_negativePaint = PaintCache.Instance.GetImmutableFillPaint(TradeSide.Sell.ToColor()));

		public double Price
		{
			set
			{
				if(_price == value)
				{
					return;
				}

				_price = value;

				Invalidate();
			}
		}

		public TradeSide TradeSide
		{
			set
			{
				if(_tradeSide == value)
				{
					return;
				}

				_tradeSide = value;

				Invalidate();
			}
		}

		public DateTime TimeInUtc
		{
			set
			{
				if(_timeInUtc == value)
				{
					return;
				}

				_timeInUtc = value;

				Invalidate();
			}
		}

		/// <summary>
		/// Switching contexts detaches from the old context's events before attaching to the new
		/// one. Without this the old context would keep invalidating this view.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IPanelContext PanelContext
		{
			set
			{
				if(_panelContext == value)
				{
					return;
				}

				_panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
				_panelContext?.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);

				_panelContext = value;

				_panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
				_panelContext?.ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true);

				Invalidate();
			}
		}

		public void OnDateTimeTransformationChanged()
		{
			InvalidateIfNeeded();
		}

		public void OnYTransformationChanged()
		{
			InvalidateIfNeeded();
		}

		/// <summary>
		/// The view redraws while the point is inside the height, or once when it leaves. For
		/// example, with Height 400 and the last draw visible, a pixel of -5 invalidates and clears
		/// the flag. Further off-screen moves then return early. With no context there is no pixel,
		/// so nothing happens.
		/// </summary>
		private void InvalidateIfNeeded()
		{
			var pixel = _panelContext?.YTransformation.GetPixelByPrice(_price);

			if(!pixel.HasValue)
			{
				return;
			}

			var isYPixelVisible = pixel >= 0 && pixel <= Height;

			if(!isYPixelVisible && _lastIsYPixelVisible == isYPixelVisible)
			{
				return;
			}

			_lastIsYPixelVisible = isYPixelVisible;

			Invalidate();
		}

		protected override void OnDraw(Canvas canvas)
		{
			if(canvas == null)
			{
				return;
			}

			using(SystemTrace.Measure())
			{
				if(_panelContext == null)
				{
					return;
				}

				var yTransformation = _panelContext.YTransformation;
				var dateTimeTransformation = _panelContext.ChartContext.DateTimeTransformation;
				var dateTimeTransformationCalculator = _panelContext.ChartContext.DateTimeTransformationCalculator;

				var y = (float) yTransformation.GetPixelByPrice(_price);

				// Points outside the vertical range are skipped; the bottom edge y == Height
				// counts as outside.
				if(y >= Height || y < 0)
				{
					return;
				}

				var x = (float) dateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, _timeInUtc);

				// Points whose x falls in the y-axis strip at the right edge, or beyond it, are
				// not drawn.
				if(x >= Width - _yAxisWidth)
				{
					return;
				}

				canvas.DrawCircle(x, y, _pointRadius, GetPaint());

				_lastIsYPixelVisible = true;
			}
		}

		private Paint GetPaint()
		{
			return _tradeSide != TradeSide.Buy ? NegativePaint : PositivePaint;
		}
	}
}
