/*
 * Supplies add-indicator content, with grouped view models for one symbol and a flat metadata
 * list, and reports extended ready status.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorCollectionFactory : IReadyStatusProviderExtended
    {
        IList<IAddIndicatorGroupViewModel> CreateGroupedViewModels(string symbolName);
        IList<IndicatorMetadata> CreatePlainList();
    }
}
