/*
 * Draws a row of small circles with one highlighted dot. Setting DotsCount resizes the view and
 * redraws it, while setting ActiveDotIndex only redraws. Attaching enables drawing and recomputes
 * the size. Sizing and drawing use the same radius and spacing, so the row fills the view exactly.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// Dots indicator control.
	/// </summary>
	[Register("ctrader.DotsIndicatorControl")]
	public class DotsIndicatorControl : FrameLayout
	{
		private const int DotRadiusInDiu = 2;

		private const int SpaceBetweenDotsInDiu = 8;

		/// <summary>
		/// Both colours are black; the active dot is far more opaque than the inactive ones.
		/// </summary>
		private static readonly Color _activeDotColor = new Color(0, 0, 0, 222);
		private static readonly Color _inactiveDotColor = new Color(0, 0, 0, 31);

		private int _activeDotIndex;
		private int _dotsCount = 1;

		public DotsIndicatorControl(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		[UsedImplicitly]
		public int ActiveDotIndex
		{
			get => _activeDotIndex;
			// An equal value returns before validation, so nothing is redrawn; an index past the
			// last dot leaves every dot inactive.
			set
			{
				if (_activeDotIndex == value)
				{
					return;
				}

				if (value < 0)
				{
					throw new ArgumentException($"{nameof(ActiveDotIndex)} must be above zero or equal");
				}

				_activeDotIndex = value;
				Invalidate();
			}
		}

		[UsedImplicitly]
		public int DotsCount
		{
			get => _dotsCount;
			set
			{
				if (_dotsCount == value)
				{
					return;
				}

				if (value < 0)
				{
					throw new ArgumentException($"{nameof(DotsCount)} must be above zero or equal");
				}

				_dotsCount = value;
				RecalculateViewSize();
				Invalidate();
			}
		}
		
		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			// A ViewGroup skips OnDraw by default; this turns drawing on.
			SetWillNotDraw(false);
			RecalculateViewSize();
			Invalidate();
		}

		private void RecalculateViewSize()
		{
			var dotRadius = DotRadiusInDiu.ToPixels().Round().ToInt();
			var spaceBetweenDots = SpaceBetweenDotsInDiu.ToPixels().Round().ToInt();
			// Example: with a 4 px radius and 16 px spacing, three dots give 2*4*3 + 16*2 = 56 px
			// of width and 8 px of height.
			LayoutParameters.Width = 2 * dotRadius * DotsCount + spaceBetweenDots * (DotsCount - 1);
			LayoutParameters.Height = 2 * dotRadius;
			RequestLayout();
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);

			var dotRadius = DotRadiusInDiu.ToPixels().Round().ToInt();
			var spaceBetweenDots = SpaceBetweenDotsInDiu.ToPixels().Round().ToInt();
			var dotPitch = 2 * dotRadius + spaceBetweenDots;

			for ( var i = 0; i < _dotsCount; i++)
			{
				// With the same numbers the pitch is 24, so the centres fall at 4, 28 and 52, and
				// the last dot ends at 56, the width set above.
				var dotPosX = dotPitch * i + dotRadius;

				var dotPaint =
					i == ActiveDotIndex
						? PaintCache.Instance.GetImmutableFillPaint(_activeDotColor)
						: PaintCache.Instance.GetImmutableFillPaint(_inactiveDotColor);

				canvas.DrawCircle(dotPosX, dotRadius, dotRadius, dotPaint);
			}
		}
	}
}
