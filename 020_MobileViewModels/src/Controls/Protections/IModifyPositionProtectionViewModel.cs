/*
 * Shared protection editor for an open position. It has a settable price and thread-safe derived
 * values for balance percent, profit text and estimated distance, with MvvmCross property change
 * notifications.
 */
using MvvmCross.Core.ViewModels;

using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionProtectionViewModel : IProtectionViewModel, IMvxNotifyPropertyChanged
    {
        decimal Price { get; set; }

        IThreadSafeValueSourceViewModel<decimal?> BalancePercent { get; }

        IThreadSafeValueSourceViewModel<string> Profit { get; }

        IThreadSafeValueSourceViewModel<decimal?> EstimatedDistance { get; }
    }
}
