/*
 * Expiry editor for changing a pending order. It starts enabled only when the order has an expiry
 * date, fills the date and time fields from that expiry in the user's time, and reports whether
 * the enabled flag, the date or the time now differ from the order. HasChanges is a calculated
 * field refreshed whenever the date, time or enabled field changes, and its callback raises
 * HasChangesChanged.
 */
using System;
using Common.Domain.Time;
using Common.Domain.Trading.Orders;
using Common.ViewModels.ChangesTracking;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Common.ViewModels.ValueSources.Orders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    [Export(InstanceKind.PerDependency, typeof(IModifyOrderExpiryViewModel))]
    public class ModifyOrderExpiryViewModel : PendingOrderExpiryViewModel, IModifyOrderExpiryViewModel
    {
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;

        public ModifyOrderExpiryViewModel(
            PendingOrderExpiryViewModelValidator modelValidator,
            IObsoleteUserTimeService userTimeService,
            IOrderValuesFactory orderValuesFactory,
            IContext<IOrder> pendingOrderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory)
            : base(pendingOrderContext.Value.ExpireDate.HasValue, modelValidator, userTimeService, orderValuesFactory)
        {
            _pendingOrderContext = pendingOrderContext;
            // Must run after _pendingOrderContext is assigned, since OriginalOrder reads it.
            SetExpirationDateAndTimeIfNeeded();

            _hasChanges = CalculatedFields.CreateCalculatedField(this, "HasChanges", CalculateHasChanges, () => HasChangesChanged.Raise());

            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(),
                ExpirationDateField,
                ExpirationTimeField,
                IsEnabledField
            );
        }

        private IOrder OriginalOrder => _pendingOrderContext.Value;

        public bool HasChanges => _hasChanges.Value;

        public event Action HasChangesChanged;

        private void SetExpirationDateAndTimeIfNeeded()
        {
            if (!OriginalOrder.ExpireDate.HasValue)
            {
                return;
            }

            // ExpireDate is converted from UTC to user time, then split into the date part and the
            // time of day for the two separate fields.
            var userTime = UserTimeService.UtcToUserTime(OriginalOrder.ExpireDate.Value);

            Date = userTime.Date;
            Time = userTime.TimeOfDay;
        }

        private bool CalculateHasChanges()
        {
            return WasIsEnabledChanged() || WereDateOrTimeChanged();
        }

        private bool WasIsEnabledChanged()
        {
            // For example, an order without an expiry whose switch the user turns on counts as
            // changed.
            return OriginalOrder.ExpireDate.HasValue != IsEnabled;
        }

        private bool WereDateOrTimeChanged()
        {
            // With no original expiry, only the enabled flag can mark a change. Any date or time
            // entered then is already covered by WasIsEnabledChanged.
            if (!OriginalOrder.ExpireDate.HasValue)
            {
                return false;
            }

            var userTime = UserTimeService.UtcToUserTime(OriginalOrder.ExpireDate.Value);

            // The expiry is converted the same way as in SetExpirationDateAndTimeIfNeeded, so an
            // untouched form compares equal.
            return Date != userTime.Date || Time != userTime.TimeOfDay;
        }

        public override void Dispose()
        {
            _whenAnyChangedEventSource.Dispose();

            base.Dispose();
        }
    }
}
