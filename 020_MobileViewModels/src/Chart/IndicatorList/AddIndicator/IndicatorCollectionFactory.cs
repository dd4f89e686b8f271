/*
 * Builds the add-indicator menu from the indicator registry. GroupIndicators makes one group for
 * each entry of the fixed group order, and each group lists the matching registry indicators
 * sorted by name. CreateGroupedViewModels then puts an expanded recently-used group first, newest
 * entry on top, but only when the recently-used service holds any items. All item and group view
 * models come from the injected tree factory, and every item receives the symbol name.
 * CreatePlainList returns the same registry metadata without grouping.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Indicators.Attributes;
using Common.ViewModels.Extensions;
using Core.Container.Attributes;
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Metadata;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    [Export(InstanceKind.Single, typeof(IIndicatorCollectionFactory))]
    public class IndicatorCollectionFactory : ReadyStatusWrapper, IIndicatorCollectionFactory
    {
        // The menu order of the groups; only groups that have a display name and hold indicators.
        private static readonly IndicatorGroupType[] _indicatorGroupTypes =
        {
            IndicatorGroupType.Trend,
            IndicatorGroupType.Oscillators,
            IndicatorGroupType.Volatility,
            IndicatorGroupType.Volume
        };
        private readonly IIndicatorRegistry _indicatorRegistry;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;
        private readonly IIndicatorTreeViewModelFactory _viewModelFactory;

        public IndicatorCollectionFactory(IIndicatorRegistry indicatorRegistry, IIndicatorTreeViewModelFactory viewModelFactory,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService) : base(indicatorRegistry, recentlyUsedIndicatorsService)
        {
            _indicatorRegistry = indicatorRegistry;
            _viewModelFactory = viewModelFactory;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
        }

        public IList<IAddIndicatorGroupViewModel> CreateGroupedViewModels(string symbolName)
        {
            var groupedIndicators = GroupIndicators(symbolName);

            // Items is read on every call, so the group reflects the latest MarkAsUsed and any
            // reload of the current user's memento.
            IRepositoryItems<IndicatorMetadata> recentlyUsedIndicators = _recentlyUsedIndicatorsService.Items;
            if (recentlyUsedIndicators.Count > 0)
            {
                IAddIndicatorGroupViewModel group = CreateRecentlyUsedGroupViewModel(symbolName, recentlyUsedIndicators);
                // Inserting at index 0 puts recent items above Trend. For example, with three
                // recent indicators the result has five groups, and the recently-used group comes
                // first.
                groupedIndicators.Insert(0, group);
            }

            return groupedIndicators;
        }

        public IList<IndicatorMetadata> CreatePlainList()
        {
            return GetAllIndicatorMetadata().ToList();
        }

        private IAddIndicatorGroupViewModel CreateRecentlyUsedGroupViewModel(string symbolName, IRepositoryItems<IndicatorMetadata> recentlyUsedIndicators)
        {
            // LastAccessTimestamp holds UTC ticks, so a descending sort lists the most recently
            // added indicator first.
            var items = recentlyUsedIndicators.OrderByDescending(i => i.LastAccessTimestamp)
                                              .Select(i => _viewModelFactory.CreateItemViewModel(i, symbolName))
                                              .ToArray();
            return _viewModelFactory.CreateGroupViewModel(MobileStrings.RecentlyUsed, true, items);
        }

        private List<IAddIndicatorGroupViewModel> GroupIndicators(string symbolName)
        {
            // The metadata is materialized once so the four group lookups below don't query the
            // registry again.
            var allIndicatorMetadata = GetAllIndicatorMetadata().ToArray();

            IAddIndicatorGroupViewModel CreateGroupViewModel(IndicatorGroupType groupType)
            {
                // An indicator whose Group is not one of the four listed types appears in no
                // group, although CreatePlainList still includes it.
                IIndicatorItemViewModelBase[] items = allIndicatorMetadata.Where(md => md.Group == groupType)
                                                                          .OrderBy(md => md.Name)
                                                                          .Select(md => _viewModelFactory.CreateItemViewModel(md, symbolName))
                                                                          .ToArray();
                // Regular groups are created collapsed (false), while the recently-used group is
                // created expanded (true).
                return _viewModelFactory.CreateGroupViewModel(groupType.ToDisplayName(), false, items);
            }

            // Group order follows the static array. A group is still created when no indicator
            // matches it, and it then has an empty item array.
            return _indicatorGroupTypes.Select(CreateGroupViewModel)
                                       .ToList();
        }

        private IEnumerable<IndicatorMetadata> GetAllIndicatorMetadata()
        {
            // The sequence is deferred and re-evaluated on each call. Cast requires every registry
            // metadata to be an IndicatorMetadata, otherwise enumeration throws
            // InvalidCastException.
            return _indicatorRegistry.AlgoTypes.Select(at => at.Metadata).Cast<IndicatorMetadata>();
        }
    }
}
