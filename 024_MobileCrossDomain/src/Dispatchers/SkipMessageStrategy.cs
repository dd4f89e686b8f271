/*
 * Decides whether a skippable event may be dropped because an equivalent event is still queued.
 * Dropping happens only within MaxSilencePeriod of the last handled skippable event. Non-skippable
 * messages are never obsolete, and OnMessageHandled advances the reference time only for skippable
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Messages.ToSmallDomain;

namespace Mobile.CrossDomain.Dispatchers
{
	public class SkipMessageStrategy
	{
		public static readonly TimeSpan MaxSilencePeriod = TimeSpan.FromSeconds(1);

		private readonly ISmallLocalTimeService _timeService;
		private DateTime _lastHandleTime;

		public SkipMessageStrategy(ISmallLocalTimeService timeService)
		{
			_timeService = timeService;
		}

		public bool IsObsolete(Message message, IEnumerable<Message> queue)
		{
			var skippableEvent = message as ISkippableEvent;
			if(skippableEvent == null)
			{
				return false;
			}

			// Example: if the last skippable event was handled at t, then at t+0.4s a queued
			// duplicate makes this one obsolete, but at t+1s it is kept. _lastHandleTime starts at
			// DateTime.MinValue, so the first skippable event is never dropped.
			if(_timeService.UtcNow >= _lastHandleTime.Add(MaxSilencePeriod))
			{
				return false;
			}

			return queue.OfType<ISkippableEvent>().Any(q => q.IsTheSameEvent(skippableEvent));
		}

		public void OnMessageHandled(Message message)
		{
			if(message is ISkippableEvent)
			{
				_lastHandleTime = _timeService.UtcNow;
			}
		}
	}
}
