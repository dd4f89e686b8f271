/*
 * Merges a partial update request into the current filter and returns a new BlotterFilter, leaving
 * the current one unchanged.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Blotter.Filter.Update
{
    [Export(InstanceKind.Single, typeof(IPartialUpdateRequestToBlotterFilterTranslator))]
    public class PartialUpdateRequestToBlotterFilterTranslator : IPartialUpdateRequestToBlotterFilterTranslator
    {
        public IBlotterFilter ToFilter(IPartialUpdateFilterRequest request, IBlotterFilter currentFilter)
        {
            // Each field uses the request's collection when it is non-null and the current
            // filter's otherwise. Example: a request with only EnabledAccounts [A] yields enabled
            // [A], with every other collection taken from currentFilter. An empty collection in
            // the request clears that field.
            var excludedTypes = request.ExcludedTypes ?? currentFilter.ExcludedTypes;
            var enabledAccounts = request.EnabledAccounts ?? currentFilter.EnabledAccounts;
            var disabledAccounts = request.DisabledAccounts ?? currentFilter.DisabledAccounts;
            var tradingCentralAliases = request.TradingCentralAliases ?? currentFilter.TradingCentralAliases;
            var autochartistAliases = request.AutochartistAliases ?? currentFilter.AutochartistAliases;
            var assetNames = request.AssetNames ?? currentFilter.AssetNames;

            return new BlotterFilter(excludedTypes, enabledAccounts, disabledAccounts, tradingCentralAliases, autochartistAliases, assetNames);
        }
    }
}
