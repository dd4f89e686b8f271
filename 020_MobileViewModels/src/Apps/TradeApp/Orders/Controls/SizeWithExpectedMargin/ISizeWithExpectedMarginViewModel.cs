/*
 * Contract for a size input combined with thread-safe string sources for volume and for an
 * expected margin description.
 */
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public interface ISizeWithExpectedMarginViewModel : IMvxViewModel, IViewModelWithValidation, INotifyPropertyChanged
    {
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        /// <summary>
        /// The expected margin text depends on the trade side, so it is exposed as a thread-safe
        /// source rather than a plain string.
        /// </summary>
        IThreadSafeValueSourceViewModel<string> TradeSideAwareExpectedMarginDescription { get; }

        IThreadSafeValueSourceViewModel<string> Volume { get; }

        /// <summary>
        /// These two flags control separately whether the volume and the expected margin are shown.
        /// </summary>
        bool IsVolumeVisible { get; }

        bool IsExpectedMarginVisible { get; }
    }
}
