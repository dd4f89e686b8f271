/*
 * Animates a chart panel's vertical price mapping from its current value to a target by easing its
 * two numbers, PriceOnTop and PixelPrice, with separate SlowStopAnimation instances. AnimateTo
 * first settles any running animation at its current frame. StartAnimation may then shift the
 * panel so the current and target ranges overlap, captures the panel's mapping as the new start,
 * and starts both value animations for the same duration. OnAnimationFrame writes the interpolated
 * mapping, or after the end time the exact target, into the panel context, which all these steps
 * share.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Common.Domain.Performance;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Animations
{
	public class YTransformationAnimation
	{
		private readonly IPanelContext _panelContext;
		private readonly IPanelViewModel _panelViewModel;
		
		/// <summary>
		/// Both use the same curve and are always started together with one duration, so the two
		/// values move in step.
		/// </summary>
		private readonly SlowStopAnimation _pixelPriceAnimation;
		private readonly SlowStopAnimation _priceOnTopAnimation;

		private DateTime _endTime;
		private IYTransformation _initial;
		private bool _started;
		/// <summary>
		/// Null until the first StartAnimation, so the end-time snap in OnAnimationFrame applies
		/// only once a target exists.
		/// </summary>
		private IYTransformation _targetYTransformation;

		public YTransformationAnimation(IPanelViewModel panelViewModel)
		{
			_panelViewModel = panelViewModel;
			_panelContext = _panelViewModel.PanelContext;
			_priceOnTopAnimation = new SlowStopAnimation();
			_pixelPriceAnimation = new SlowStopAnimation();
			_initial = _panelContext.YTransformation;
		}

		public void StopAnimation() => _started = false;

		private void OnAnimationFrame()
		{
			// Past the end time, the exact target is written instead of eased values, avoiding
			// float rounding, and the animation is marked stopped.
			if (DateTime.UtcNow >= _endTime && _targetYTransformation != null)
			{
				_panelContext.YTransformation = _targetYTransformation;
				_started = false;

				return;
			}

			double priceOnTop = _priceOnTopAnimation.GetCurrentValue();
			double pixelPrice = _pixelPriceAnimation.GetCurrentValue();

			// The double results are narrowed to float for the YTransformation constructor.
			YTransformation yTransformation = new YTransformation(
				(float)priceOnTop, (float)pixelPrice);

			_panelContext.YTransformation = yTransformation;
		}

		public void AnimateTo(IYTransformation yTransformation, int animationTimeMilliseconds)
		{
			using (SystemTrace.Measure(loggingMode: SystemTraceLoggingMode.LogEnd))
			{
				// Writing the current frame first leaves the panel at its mid-animation mapping,
				// so the new animation starts from where the chart visibly is instead of jumping
				// back.
				if (_started)
				{
					OnAnimationFrame();
				}

				StartAnimation(yTransformation, animationTimeMilliseconds);
			}
		}

		private void StartAnimation(IYTransformation targetYTransformation, int animationTimeMilliseconds)
		{
			using (SystemTrace.Measure(loggingMode: SystemTraceLoggingMode.LogEnd))
			{
				// Must run before the start mapping is captured, because it may replace the
				// panel's mapping and the animation should begin from the shifted one.
				MoveChartToVisibleAreaIfNeeded(targetYTransformation);

				_initial = _panelContext.YTransformation;
				var animationTime = TimeSpan.FromMilliseconds(animationTimeMilliseconds);
				_endTime = DateTime.UtcNow + animationTime;
				_priceOnTopAnimation.Start(_initial.PriceOnTop, targetYTransformation.PriceOnTop, animationTime);
				_pixelPriceAnimation.Start(_initial.PixelPrice, targetYTransformation.PixelPrice, animationTime);
				_targetYTransformation = targetYTransformation;

				_started = true;
			}
		}

		/// <summary>
		/// When Crosses reports no overlap of the current and target mappings over the panel
		/// height, shifts the current mapping by price so its near edge reaches the target's range,
		/// keeping the animated distance short.
		/// </summary>
		private void MoveChartToVisibleAreaIfNeeded(IYTransformation targetYTransformation)
		{
			using (SystemTrace.Measure(loggingMode: SystemTraceLoggingMode.LogEnd))
			{
				var currentYTransformation = _panelContext.YTransformation;
				var panelHeightInPixels = _panelViewModel.SizeProvider.HeightInPixels;

				if (currentYTransformation.Crosses(targetYTransformation, panelHeightInPixels))
				{
					return;
				}

				var currentPriceOnTop = currentYTransformation.PriceOnTop;
				var bottomPrice = currentYTransformation.GetPriceByPixel(panelHeightInPixels);

				var newBottomPrice = targetYTransformation.GetPriceByPixel(panelHeightInPixels);
				var newTopPrice = targetYTransformation.PriceOnTop;
				// Equal tops fall to the else branch. Example: current top 120, current bottom
				// 110, target top 100 gives a gap of 100 - 110 = -10.
				if (currentPriceOnTop > newTopPrice)
				{
					// Current chart is above the new chart.
					var amount = newTopPrice - bottomPrice;

					var moveByPriceResult = currentYTransformation.TryMoveByPrice(amount);
					_panelContext.YTransformation = moveByPriceResult;
				}
				else
				{
					// Current chart is below the new chart
					var amount = newBottomPrice - currentPriceOnTop;

					var moveByPriceResult = currentYTransformation.TryMoveByPrice(amount);
					_panelContext.YTransformation = moveByPriceResult;
				}
			}
		}
	}
}
