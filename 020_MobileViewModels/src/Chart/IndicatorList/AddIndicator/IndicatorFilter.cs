/*
 * Stores a name pattern and tests indicator metadata against it through the injected name filter.
 * A match on either the full name or the short name counts. SetPattern replaces the pattern and
 * raises Changed so listeners can re-run the filter.
 */
using System;
using Common.Domain.AlgoModel;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    [Export(InstanceKind.PerDependency, typeof(IIndicatorFilter))]
    public class IndicatorFilter : IIndicatorFilter
    {
        private readonly IAlgoNameFilter _algoNameFilter;
        private string? _pattern;

        public IndicatorFilter(IAlgoNameFilter algoNameFilter)
        {
            _algoNameFilter = algoNameFilter;
        }

        public event Action? Changed;

        public bool MatchesTheFilter(IndicatorMetadata metadata)
        {
            // The pattern is passed to the name filter as is, including null. The short name is
            // checked only when the full name fails.
            return _algoNameFilter.Matches(_pattern, metadata.Name) ||
                   _algoNameFilter.Matches(_pattern, metadata.ShortName);
        }

        public void SetPattern(string? pattern)
        {
            _pattern = pattern;
            Changed.Raise();
        }
    }
}
