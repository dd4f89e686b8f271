/*
 * Hands out targets per symbol alias and term, shared through a reference counter, and keeps them
 * refreshed from a loader. A newly created target is queued in _scheduledTargets and loaded in one
 * batch when a deferred event fires about a second later. A ten-minute timer and the loader's
 * Ready event reload every live target. Both paths group targets by term and issue one LoadAsync
 * per term. A result replaces a target's data only when its publish time is newer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.ReferenceCounter;
using Common.Domain.Targets;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Targets
{
	[Export(InstanceKind.Single, typeof(ITargetRepository))]
	public class TargetRepository : ITargetRepository, IDisposable
	{
		private readonly IActiveStateMainThreadTimer _activeStateMainThreadTimer;
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly IReferenceCounter<TargetKey, Target> _referenceCounter;
		private readonly ITargetLoader _targetLoader;
		private readonly ITradingCentralAvailabilityService _tradingCentralAvailabilityService;
		private readonly IDeferredEvent _updateScheduledTargetsEvent;
		private readonly Dictionary<TargetKey, Target> _scheduledTargets = new Dictionary<TargetKey, Target>();
		private readonly TimeSpan _updateInterval = TimeSpan.FromMinutes(10);

		public TargetRepository(
			ITradingCentralAvailabilityService tradingCentralAvailabilityService,
			ITargetLoader targetLoader,
			IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
			IReferenceCounter<TargetKey, Target> referenceCounter,
			IPrivateCancellationTokenFactory cancellationTokenFactory,
			IDeferredEventsFactory deferredEventsFactory)
		{
			_tradingCentralAvailabilityService = tradingCentralAvailabilityService;
			_targetLoader = targetLoader;
			_referenceCounter = referenceCounter;
			// Dispose removes UpdateTargets from this timer's Tick, so the handler passed here
			// runs on every tick.
			_activeStateMainThreadTimer = activeStateMainThreadTimerFactory.CreateActiveStateMainThreadTimer(
				UpdateTargets, _updateInterval, true, ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
			_cancellationToken = cancellationTokenFactory.Create();
			// The one-second deferral batches creations: many GetSingleTarget calls in quick
			// succession lead to one load per term instead of one load per target.
			_updateScheduledTargetsEvent = deferredEventsFactory.Create(1.Seconds());
			_updateScheduledTargetsEvent.Raised += UpdateScheduledTargets;
			_targetLoader.Ready += UpdateTargets;
		}

		public IRW<ITarget> GetSingleTarget(string symbolAlias, TargetTerm targetTerm)
		{
			// A null or empty alias gets a fresh unshared target that is never stored in the
			// counter, scheduled or loaded.
			if (symbolAlias.IsNullOrEmpty())
			{
				return SingleInstanceReferenceWrapper.Wrap(new Target(symbolAlias, targetTerm));
			}

			var targetKey = new TargetKey(symbolAlias, targetTerm);
			// The counter calls CreateTarget only when it holds no live target for this key.
			// Otherwise the existing instance is returned.
			return _referenceCounter.GetOrCreate(targetKey, CreateTarget);
		}

		private void UpdateScheduledTargets()
		{
			if (_scheduledTargets.Count == 0)
			{
				return;
			}

			// Queued targets are dropped while the loader is not ready. Its Ready event later runs
			// UpdateTargets, which reloads every target in the counter, including these.
			if (!_targetLoader.IsReady)
			{
				_scheduledTargets.Clear();
				return;
			}

			foreach (var targetsByTerm in _scheduledTargets.Values.GroupBy(target => target.Term))
			{
				UpdateTargets(targetsByTerm.Key, targetsByTerm.ToArray());
			}

			// The queue is cleared after all loads have been issued, so targets created later
			// start a new batch.
			_scheduledTargets.Clear();
		}

		private void UpdateTargets()
		{
			// Example: three live targets with two distinct terms result in two LoadAsync calls.
			foreach (var targetsByTerm in _referenceCounter.Values.GroupBy(target => target.Term))
			{
				UpdateTargets(targetsByTerm.Key, targetsByTerm.ToArray());
			}
		}

		private Target CreateTarget(TargetKey targetKey)
		{
			var target = new Target(targetKey.SymbolAlias, targetKey.TargetTerm);

			// Replaces any earlier target under the same key if a target is recreated before the
			// deferred batch runs.
			_scheduledTargets[targetKey] = target;

			_updateScheduledTargetsEvent.RaiseIfNeeded();
			return target;
		}

		private void UpdateTargets(TargetTerm targetTerm, params Target[] targets)
		{
			if (targets.Length == 0)
			{
				return;
			}

			// When the service is disabled or the loader is not ready, nothing loads. Targets are
			// refreshed on a later timer tick or Ready event.
			if (!_tradingCentralAvailabilityService.IsEnabled)
			{
				return;
			}

			if (_targetLoader.IsNotReady())
			{
				return;
			}

			var symbolAliases = targets.SelectArray(t => t.SymbolAlias);
			// The targets array is captured here, so the result is applied to the same instances
			// that were requested.
			_targetLoader.LoadAsync(symbolAliases, targetTerm, _cancellationToken.SystemThreadingToken)
				.OnSuccess(result => OnTargetsLoaded(result, targets));
		}

		private static void OnTargetsLoaded(TargetDownloadResult result, Target[] existingTargets)
		{
			// A failed response leaves every target untouched.
			if (!result.Response.Succeed)
			{
				return;
			}

			// ToDictionary throws if the response holds two entries with the same alias.
			var targetDataBySymbol = result.Response.TargetData
				.ToDictionary(targetData => targetData.SymbolAlias, targetData => targetData);

			foreach (var existingTarget in existingTargets)
			{
				// Example: a target published at 10:00 is updated by data published at 10:05.
				// Equal or older data is ignored, and an alias missing from the response leaves
				// its target unchanged.
				if (targetDataBySymbol.TryGetValue(existingTarget.SymbolAlias, out var targetData)
					&& existingTarget.UtcPublishTime < targetData.UtcPublishTime)
				{
					existingTarget.Update(targetData);
				}
			}
		}

		public void Dispose()
		{
			_updateScheduledTargetsEvent.Raised -= UpdateScheduledTargets;
			_targetLoader.Ready -= UpdateTargets;
			// The Tick handler is detached before the timer is disposed, so a pending tick cannot
			// reach this repository.
			_activeStateMainThreadTimer.Tick -= UpdateTargets;
			_cancellationToken.Cancel();
			_activeStateMainThreadTimer.Dispose();
		}
	}
}
