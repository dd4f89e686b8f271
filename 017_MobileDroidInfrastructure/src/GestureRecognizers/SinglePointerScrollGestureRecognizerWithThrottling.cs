/*
 * Wraps another single-pointer scroll recognizer and forwards its Scroll and ExtraPointerDetected
 * events at most once per 25 ms each, tracking the two kinds with separate timestamps. Dropped
 * events do not move the timestamp, so the window counts from the last forwarded event. Dispose
 * detaches from the inner recognizer.
 */
using System;
using Common.Domain.Time;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.Infrastructure.GestureRecognizers
{
	public class SinglePointerScrollGestureRecognizerWithThrottling : ISinglePointerScrollGestureRecognizer, IDisposable
	{
		public const int ThrottlingMilliseconds = 25;

		private readonly ILocalTimeService _localTimeService;
		private readonly ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;

		/// <summary>
		/// Starting at DateTime.MinValue lets the first event of each kind through.
		/// </summary>
		private DateTime _lastExtraPointerDetectedDateTime = DateTime.MinValue;
		private DateTime _lastScrollingDateTime = DateTime.MinValue;

		public event Action<PixelCoordinates, PixelDelta> Scroll;
		public event Action ExtraPointerDetected;

		public SinglePointerScrollGestureRecognizerWithThrottling(ISinglePointerScrollGestureRecognizer singlePointerScrollGestureRecognizer, ILocalTimeService localTimeService)
		{
			_singlePointerScrollGestureRecognizer = singlePointerScrollGestureRecognizer;
			_localTimeService = localTimeService;

			_singlePointerScrollGestureRecognizer.Scroll += OnScroll;
			_singlePointerScrollGestureRecognizer.ExtraPointerDetected += OnExtraPointerDetected;
		}

		private void OnScroll(PixelCoordinates coordinates, PixelDelta delta)
		{
			// Blocks while the last forwarded time plus 25 ms is still later than now. For
			// example, after a forward at 0 ms, an event at 20 ms is dropped, while events at 25
			// ms or 30 ms pass.
			if (_lastScrollingDateTime.AddMilliseconds(ThrottlingMilliseconds) > _localTimeService.LocalNow)
			{
				return;
			}

			Scroll.Raise(coordinates, delta);
			_lastScrollingDateTime = _localTimeService.LocalNow;
		}

		private void OnExtraPointerDetected()
		{
			if (_lastExtraPointerDetectedDateTime.AddMilliseconds(ThrottlingMilliseconds) > _localTimeService.LocalNow)
			{
				return;
			}

			ExtraPointerDetected.Raise();
			_lastExtraPointerDetectedDateTime = _localTimeService.LocalNow;
		}

		public void Dispose()
		{
			_singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
			_singlePointerScrollGestureRecognizer.ExtraPointerDetected -= OnExtraPointerDetected;
		}
	}
}
