/*
 * Repository filter over indicator metadata, whose match pattern is changed through SetPattern.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorFilter : IRepositoryItemsFilter<IndicatorMetadata>
    {
        void SetPattern(string pattern);
    }
}
