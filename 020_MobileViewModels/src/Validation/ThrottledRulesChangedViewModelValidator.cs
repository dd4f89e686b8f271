/*
 * Validator base whose RulesChanged requests go to RaiseIfNeeded on a deferred event created with
 * a 500 ms interval. Only that event's Raised callback notifies listeners. Dispose unhooks the
 * callback and disposes the event.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Validation
{
	public class ThrottledRulesChangedViewModelValidator<TViewModel> : MobileValidatorBase<TViewModel>, IDisposable
	{
		public static readonly TimeSpan ThrottlingInterval = 500.Milliseconds();
		
		private readonly IDeferredEvent _deferredEvent;

		public ThrottledRulesChangedViewModelValidator(IDeferredEventsFactory deferredEventsFactory)
		{
			_deferredEvent = deferredEventsFactory.Create(ThrottlingInterval, 1);
			_deferredEvent.Raised += DeferredEventOnRaised;
		}

		private void DeferredEventOnRaised()
		{
			// Calls the base method directly, because calling the override would go back into the
			// deferred event instead of notifying.
			base.RaiseRulesChanged();
		}

		protected override void RaiseRulesChanged()
		{
			_deferredEvent.RaiseIfNeeded();
		}

		public virtual void Dispose()
		{
			_deferredEvent.Raised -= DeferredEventOnRaised;
			_deferredEvent.Dispose();
		}
	}
}
