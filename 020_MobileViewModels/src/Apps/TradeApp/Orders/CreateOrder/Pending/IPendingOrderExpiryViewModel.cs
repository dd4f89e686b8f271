/*
 * Contract for a pending order's expiry input: settable date and time parts, a read-only expiry
 * date-time, a thread-safe duration string and an enabled toggle.
 */
using System;
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    public interface IPendingOrderExpiryViewModel : IMvxViewModel, IViewModelWithValidation, INotifyPropertyChanged
    {
        DateTime Date { get; set; }
        TimeSpan Time { get; set; }
        DateTime ExpiryDateTime { get; }
        IThreadSafeValueSourceViewModel<string> Duration { get; }
        bool IsEnabled { get; set; }
    }
}
