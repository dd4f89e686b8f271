/*
 * Builds a BlotterFilterUpdatingService for a given interval and mutable filter. It hands over the
 * five services it received at construction.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Async;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Filter.Update;
using System;

namespace Mobile.ViewModels.Blotter.Filter
{
	/// <summary>
	/// Single instance that holds the shared services; each filter screen gets a new updating service
	/// bound to its own mutable filter.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IBlotterFilterUpdatingServiceFactory))]
	public class BlotterFilterUpdatingServiceFactory : IBlotterFilterUpdatingServiceFactory
	{
		private readonly IAnalyticService _analyticService;
		private readonly IEventWithThrottlingFactory _eventWithThrottlingFactory;
		private readonly IBlotterFilterPartialUpdateService _filterPartialUpdateService;
		private readonly IMutableFilterFactory _mutableFilterFactory;
		private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

		public BlotterFilterUpdatingServiceFactory(IBlotterFilterPartialUpdateService filterPartialUpdateService,
			IMutableFilterFactory mutableFilterFactory,
			IEventWithThrottlingFactory eventWithThrottlingFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory,
			IAnalyticService analyticService)
		{
			_filterPartialUpdateService = filterPartialUpdateService;
			_mutableFilterFactory = mutableFilterFactory;
			_eventWithThrottlingFactory = eventWithThrottlingFactory;
			_singularAsyncOperationFactory = singularAsyncOperationFactory;
			_analyticService = analyticService;
		}

		/// <summary>
		/// Each call returns a new service that subscribes to mutableFilter and to the shared
		/// partial update service's Ready event. The caller owns it and must Dispose it to remove
		/// those handlers; FilterEventsViewModel does this in its Dispose. Because the service's
		/// constructor asserts the main thread, Create must be called on the main thread.
		/// </summary>
		public IBlotterFilterUpdatingService Create(TimeSpan updateInterval, IMutableFilter mutableFilter)
		{
			return new BlotterFilterUpdatingService(updateInterval, mutableFilter, _filterPartialUpdateService,
				_mutableFilterFactory, _eventWithThrottlingFactory, _singularAsyncOperationFactory, _analyticService);
		}
	}
}
