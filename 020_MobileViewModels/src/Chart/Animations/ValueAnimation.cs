/*
 * Interpolates a double between two values over wall-clock time read from DateTime.UtcNow. Start
 * records the endpoints and the start and finish instants. GetCurrentValue maps elapsed time to a
 * fraction, passes it through the subclass's AdjustProgress curve and scales the result into the
 * start-to-finish range.
 */
using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Chart.Animations
{
	public abstract class ValueAnimation
	{
		private double _startValue;
		private double _finishValue;
		private TimeSpan _animationTime;
		private DateTime _startTime;
		private DateTime _finishTime;

		public void Start(double startValue, double finishValue, TimeSpan animationTime)
		{
			_startValue = startValue;
			_finishValue = finishValue;
			_animationTime = animationTime;
			_startTime = DateTime.UtcNow;
			_finishTime = _startTime.Add(animationTime);
		}

		[Pure]
		public double GetCurrentValue()
		{
			var now = DateTime.UtcNow;

			// A zero duration makes the finish time equal the start time, so this branch fires at
			// once and the division below never divides by zero.
			if (now >= _finishTime)
			{
				return _finishValue;
			}

			// For a 200 ms animation, 50 ms elapsed gives 0.25, which AdjustProgress then
			// reshapes.
			var linearProgress = (now - _startTime).TotalMilliseconds / _animationTime.TotalMilliseconds;

			var progress = AdjustProgress(linearProgress);
			return _startValue + progress * (_finishValue - _startValue);
		}

		protected abstract double AdjustProgress(double progress);

		public bool IsFinished() => DateTime.UtcNow >= _finishTime;
	}
}
