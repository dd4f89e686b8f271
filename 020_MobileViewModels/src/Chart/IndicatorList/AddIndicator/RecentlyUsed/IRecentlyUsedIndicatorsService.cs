/*
 * Recently used indicators exposed as metadata repository items, with ready status. MarkAsUsed
 * records a use by indicator name, and OrderChanged announces a new ordering.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    public interface IRecentlyUsedIndicatorsService : IReadyStatusProvider
    {
        IRepositoryItems<IndicatorMetadata> Items { get; }
        void MarkAsUsed(string indicatorName);
        event Action OrderChanged;
    }
}
