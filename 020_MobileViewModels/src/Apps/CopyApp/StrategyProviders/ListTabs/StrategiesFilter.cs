/*
 * Decides whether a strategy provider passes a text search. It compares the current search text,
 * which is read through a delegate on every check, against the provider's name and, when details
 * exist, its user nickname.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    [Export(InstanceKind.PerDependency, typeof(IStrategiesFilter))]
    public class StrategiesFilter : IStrategiesFilter
    {
        readonly Func<string> _getSearchText;

        public StrategiesFilter(Func<string> getSearchText)
        {
            _getSearchText = getSearchText;
        }

        public bool MatchesTheFilter(IStrategyProvider strategyProvider)
        {
            // Calls the delegate on every match, so it always uses the latest text. For example, "
            // Alpha " becomes "alpha" and matches a provider named "AlphaTrend".
            var searchText = _getSearchText()?.Trim().ToLower();

            // An empty, whitespace-only or null search lets every provider through.
            if (string.IsNullOrWhiteSpace(searchText))
                return true;

            return strategyProvider.Name.ToLower().Contains(searchText) ||
                strategyProvider.Details != null && strategyProvider.Details.UserNickname.ToLower().Contains(searchText);
        }

        public event Action? Changed;
    }
}
