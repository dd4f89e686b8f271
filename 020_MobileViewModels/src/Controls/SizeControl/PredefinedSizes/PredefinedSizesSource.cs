/*
 * Holds the predefined size items for the current symbol and builds them once per symbol through
 * the size factory. It also marks each item disabled when the margin service says its size is not
 * enough. The array is cached in a field. Symbol events clear it and invalidate the value. Margin
 * readiness and account updates re-run the check on the cached items and invalidate only when some
 * flag changed. Invalidation leads back to CalculateValue, which returns the same array, so flags
 * set on those objects are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Framework.Extension.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Equality;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    [Export(InstanceKind.PerDependency, typeof(IPredefinedSizesSource))]
    public class PredefinedSizesSource : ValueSourcePerDependency<IEnumerable<SizeControlItem>>, IPredefinedSizesSource
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly IPredefinedSizesFactory _predefinedSizesFactory;
        private readonly IMarginEnoughService _marginEnoughService;

        private readonly ISymbolContext _symbolContext;

        /// <summary>
        /// Null before the first calculation and after every Reset. Otherwise it holds the array
        /// whose items the availability check changes.
        /// </summary>
        private SizeControlItem[] _sizeControlItems;

        public PredefinedSizesSource(ISymbolContext symbolContext, IPredefinedSizesFactory predefinedSizesFactory, IMarginEnoughService marginEnoughService, IAccountCalculatedInfoProvider accountCalculatedInfoProvider, ITaskSchedulersProvider taskSchedulersProvider)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;

            _predefinedSizesFactory = predefinedSizesFactory;
            _marginEnoughService = marginEnoughService;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _taskSchedulersProvider = taskSchedulersProvider;

            // Both symbol events drop the cached items, so the next calculation rebuilds them for
            // the new symbol.
            _symbolContext.Updated += Reset;
            _symbolContext.ValueChanged += Reset;
            _marginEnoughService.Ready += TryCalculateSizeControlItemsIsDisabledPropertyAsync;
            _accountCalculatedInfoProvider.Updated += TryCalculateSizeControlItemsIsDisabledPropertyAsync;
        }

        protected override IEnumerable<SizeControlItem> CalculateValue()
        {
            if (_sizeControlItems != null)
            {
                return _sizeControlItems;
            }

            _sizeControlItems = _predefinedSizesFactory.Create(_symbolContext.Value).ToArray();

            // Started without awaiting. The items are returned at once with their current flags
            // and refreshed later through Invalidate.
            TryCalculateSizeControlItemsIsDisabledPropertyAsync();
            return _sizeControlItems;
        }

        private void Reset()
        {
            _sizeControlItems = null;

            Invalidate();
        }

        private async void TryCalculateSizeControlItemsIsDisabledPropertyAsync()
        {
            // Each of these guards turns a Ready or account event into a no-op: when nothing is
            // built yet, when the strategy doesn't need the check, or when the margin service
            // isn't ready.
            if (_sizeControlItems == null)
            {
                return;
            }

            if (!_predefinedSizesFactory.IsCalculationOfItemAvailabilityRequired())
            {
                return;
            }

            if (!_marginEnoughService.IsReady)
            {
                return;
            }

            // This captures the current array. If Reset runs while the check is in progress, the
            // results apply to discarded items. A failed check leaves the items as they are until
            // a later Ready or account update retries.
            bool wasUpdated;
            try
            {
                wasUpdated = await TryUpdateSizeControlItems(_sizeControlItems);
            }
            catch (Exception)
            {
                return;
            }

            if (wasUpdated)
            {
                Invalidate();
            }
        }

        private async Task<bool> TryUpdateSizeControlItems(IEnumerable<SizeControlItem> sizeControlItems)
        {
            // All items are checked at the same time. The result is true when at least one item
            // changed, so an unchanged set causes no invalidation.
            var results = await Task.WhenAll(sizeControlItems.Select(CreateSizeControlUpdateTask).ToArray());

            return results.Any(hasUpdatedItem => hasUpdatedItem);
        }

        private Task<bool> CreateSizeControlUpdateTask(SizeControlItem controlItem)
        {
            return _marginEnoughService.IsEnoughAsync(_symbolContext.Value, controlItem.Size)
                .ContinueWith(task =>
                {
                    // The continuation runs on the main-thread scheduler, so IsDisabled is set
                    // there. If IsEnoughAsync faulted, reading Result throws, WhenAll faults, and
                    // the catch in the caller ends the check.
                    var isDisabled = !task.Result;

                    // Example: an enabled item whose size is not enough gets isDisabled true, so
                    // hasUpdated is true.
                    var hasUpdated = controlItem.IsDisabled != isDisabled;

                    controlItem.SetIsDisabled(isDisabled);

                    return hasUpdated;
                }, _taskSchedulersProvider.MainThread);
        }

        public override void Dispose()
        {
            // Removes the same four handlers added in the constructor, so events raised after
            // disposal no longer reach this instance.
            _symbolContext.Updated -= Reset;
            _symbolContext.ValueChanged -= Reset;
            _marginEnoughService.Ready -= TryCalculateSizeControlItemsIsDisabledPropertyAsync;
            _accountCalculatedInfoProvider.Updated -= TryCalculateSizeControlItemsIsDisabledPropertyAsync;
            base.Dispose();
        }
    }
}
