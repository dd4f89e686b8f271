/*
 * Keeps a nullable flag saying whether removing the entered amount requires deactivating the
 * follower's equity stop loss, and gets that flag from the funds management service. The
 * constructor subscribes CalculateValue to the follower provider's readiness and item changes, to
 * the amount source's invalidation, and to the service's readiness, then runs it once. A result is
 * published by storing it and calling Invalidate. Dispose detaches all four handlers.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Common.Domain.ValueSources;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    public class EquityStopLossDeactivationRequiredValueSource : AbstractValueSource<bool?>, IEquityStopLossDeactivationRequiredValueSource, IDisposable
    {
        private readonly IValueSource<decimal> _amountValueSource;
        private readonly IFollowerFundsManagementService _followerFundsManagementService;
        private readonly IRepositoryItemProvider<IFollower> _followerProvider;
        private bool? _value;
        /// <summary>
        /// Changed with Interlocked.Increment and read with Volatile.Read, so overlapping
        /// calculations compare their captured number against the latest count.
        /// </summary>
        private int _calculationVersion;

        public EquityStopLossDeactivationRequiredValueSource(IRepositoryItemProvider<IFollower> followerProvider,
                                                             IValueSource<decimal> amountValueSource,
                                                             IFollowerFundsManagementService followerFundsManagementService)
            : base(ThreadKind.NotImportant)
        {
            _followerProvider = followerProvider;
            _followerProvider.IsReadyChanged += CalculateValue;
            _followerProvider.ItemUpdatedOrReplaced += CalculateValue;

            _amountValueSource = amountValueSource;
            _amountValueSource.Invalidated += OnAmountValueSourceInvalidated;
            _followerFundsManagementService = followerFundsManagementService;
            _followerFundsManagementService.IsReadyChanged += CalculateValue;

            CalculateValue();
        }

        /// <summary>
        /// Stays null until the first calculation completes. After that it keeps the last accepted
        /// result, even while the inputs are not ready.
        /// </summary>
        public override bool? Value => _value;

        /// <summary>
        /// This is async void because it serves as an event handler, so exceptions from the service
        /// call are not observed by any caller. Overlapping calls can finish out of order; only the
        /// most recently started one sets the value.
        /// </summary>
        private async void CalculateValue()
        {
            // The count is raised before the readiness check, so a call that returns early still
            // makes any older in-flight result stale. For example, if call 1 is awaiting and call
            // 2 finds no follower item, call 1's result is dropped and the previous value remains.
            var version = Interlocked.Increment(ref _calculationVersion);
            if (!_followerProvider.IsReady || !_followerFundsManagementService.IsReady || _followerProvider.Item == null)
                return;

            var follower = _followerProvider.Item;
            // The amount is read once here. A later amount change starts a new call rather than
            // affecting this one.
            var stopLossDeactivationRequired = await _followerFundsManagementService.CalculateEquityStopLossDeactivationRequiredAsync(follower, _amountValueSource.Value, PublicCancellationToken.None);
            if (version != Volatile.Read(ref _calculationVersion))
                return;
            _value = stopLossDeactivationRequired;
            Invalidate();
        }

        /// <summary>
        /// Adapts the amount source's Invalidated event to the shared calculation.
        /// </summary>
        private void OnAmountValueSourceInvalidated()
        {
            CalculateValue();
        }

        public void Dispose()
        {
            _followerProvider.IsReadyChanged -= CalculateValue;
            _followerProvider.ItemUpdatedOrReplaced -= CalculateValue;
            _amountValueSource.Invalidated -= OnAmountValueSourceInvalidated;
            _followerFundsManagementService.IsReadyChanged -= CalculateValue;
        }
    }
}
