/*
 * Follower item in a list: provider name, copying status and its description, collateral and
 * provider-stopped flags, equity text, a thread-safe all-time ROI, and a command that shows
 * details.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public interface IFollowerViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string StrategyProviderName { get; }
        CopyingStatus CopyingStatus { get; }
        string CopyingStatusDescription { get; }
        bool IsCollateralOver { get; }
        bool StrategyProviderHasStoppedOrDeleted { get; }
        string EquityText { get; }
        IThreadSafeValueSourceViewModel<decimal?> AllTimeRoiViewModel { get; }
        /// <summary>
        /// Typed as object, so each consumer must cast the items itself.
        /// </summary>
        IEnumerable<object> ActionMenuItems { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }
}
