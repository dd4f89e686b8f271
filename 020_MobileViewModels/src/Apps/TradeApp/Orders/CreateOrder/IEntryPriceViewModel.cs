/*
 * Contract for the entry price input of a pending order. It has a settable nullable price and a
 * nullable default, a thread-safe distance source, and a trigger method chosen from a list of
 * options. It also carries the pending order type, the pip size and digit info for formatting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using Common.Domain;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface IEntryPriceViewModel : IMvxViewModel, IViewModelWithValidation, INotifyPropertyChanged
    {
        IThreadSafeValueSourceViewModel<decimal?> Distance { get; }
        decimal? Price { get; set; }
        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }
        IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }
        bool HasTriggerSide { get; }
        Common.Domain.Trade.PendingOrderType PendingOrderType { get; set; }
        decimal PipSize { get; }
        /// <summary>
        /// These are plain Action events, so subscribers receive no arguments and must read Price
        /// or the trigger state themselves.
        /// </summary>
        event Action PriceChanged;
        event Action TriggerSideChanged;
        decimal? DefaultPrice { get; }
        IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
    }
}
