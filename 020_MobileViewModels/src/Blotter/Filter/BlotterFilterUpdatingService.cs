/*
 * Pushes edits of one mutable filter to the partial update service with throttling. Each filter
 * change cancels the running update, sets AllChangesApplied to false and asks the throttled event
 * to raise. When that event fires, or the update service raises Ready, the singular operation runs
 * TryToApplyChanges. That method sends the whole filter as a request and stores the boolean result
 * in AllChangesApplied. The constructor, the change handler and Dispose assert the main thread.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Common.Domain.Timers;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.ViewModels.Blotter.Analytic.Events;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Blotter.Filter
{
	public class BlotterFilterUpdatingService : IBlotterFilterUpdatingService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterFilterUpdatingService));

		private readonly VariableValueSource<bool> _allChangesApplied;
		private readonly IAnalyticService _analyticService;
		private readonly IBlotterFilterPartialUpdateService _blotterFilterPartialUpdateService;

		private readonly IEventWithThrottling _eventWithThrottling;

		private readonly IMutableFilter _mutableFilter;
		private readonly IMutableFilterFactory _mutableFilterFactory;
		private readonly ISingularAsyncOperation _updateOperation;

		public BlotterFilterUpdatingService(TimeSpan updateInterval,
			IMutableFilter mutableFilter,
			IBlotterFilterPartialUpdateService blotterFilterPartialUpdateService,
			IMutableFilterFactory mutableFilterFactory,
			IEventWithThrottlingFactory eventWithThrottlingFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory,
			IAnalyticService analyticService)
		{
			ThreadAssert.IsMain();

			_mutableFilter = mutableFilter;
			_blotterFilterPartialUpdateService = blotterFilterPartialUpdateService;
			_mutableFilterFactory = mutableFilterFactory;
			_analyticService = analyticService;
			_eventWithThrottling = eventWithThrottlingFactory.Create(updateInterval);
			_eventWithThrottling.Raised += RestartUpdateOperation;
			_mutableFilter.Changed += OnMutableFilterChanged;

			// Starts true, so a screen that never edits the filter counts as applied and
			// TryToApplyChanges returns without a request.
			_allChangesApplied = new VariableValueSource<bool>(true);
			_updateOperation = singularAsyncOperationFactory.Create(TryToApplyChanges);

			_blotterFilterPartialUpdateService.Ready += RestartUpdateOperation;
		}

		/// <summary>
		/// Only sets the throttling interval to zero. It starts no update itself, and it affects
		/// raises that follow the call.
		/// </summary>
		public void UpdateImmediately()
		{
			_eventWithThrottling.ThrottlingInterval = TimeSpan.Zero;
		}

		public IValueSource<bool> AllChangesApplied => _allChangesApplied;

		private void RestartUpdateOperation()
		{
			_updateOperation.Start();
		}

		private async Task TryToApplyChanges(IPublicCancellationToken token)
		{
			// A not-ready service is skipped here because its Ready event calls
			// RestartUpdateOperation later. A filter with nothing pending is skipped to avoid a
			// redundant request.
			if (_blotterFilterPartialUpdateService.IsNotReady() || _allChangesApplied.Value)
				return;

			var partialUpdateFilterRequest = _mutableFilterFactory.ToUpdateRequest(_mutableFilter);

			_logger.Info("Before UpdateFilterAsync(...)");
			var updateResult = await _blotterFilterPartialUpdateService.UpdateFilterAsync(partialUpdateFilterRequest, token);

			// A false result leaves AllChangesApplied false. Nothing in this class retries until
			// the filter changes again or Ready is raised.
			_allChangesApplied.SetValue(updateResult);

			if (updateResult)
				_analyticService.Track(BlotterFilterAppliedAnalyticEvent.FromMutableFilter(_mutableFilter));
		}

		private void OnMutableFilterChanged()
		{
			ThreadAssert.IsMain();

			// Cancelling first keeps a request built from the older filter state from standing in
			// for the newer change.
			_updateOperation.Cancel();
			_allChangesApplied.SetValue(false);

			_eventWithThrottling.RaiseIfNeeded();
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();

			// All three handlers are detached before the cancel, so no event can start a new run
			// after Dispose.
			_mutableFilter.Changed -= OnMutableFilterChanged;
			_eventWithThrottling.Raised -= RestartUpdateOperation;
			_blotterFilterPartialUpdateService.Ready -= RestartUpdateOperation;

			_updateOperation.Cancel();
		}
	}
}
