/*
 * Partner history tab with an execution time column header, a loading status and a UI-thread deal
 * collection; the two NotNull properties must never return null.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    public interface IPartnerHistoryTabViewModel : ITabViewModelWithActiveState, IDisposable
    {
        string DealExecutionTimeColumnHeader { get; }

        [NotNull]
        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        [NotNull]
        UIThreadCollection<IPartnerDealViewModel> Deals { get; }
    }
}
