/*
 * Converts a domain blotter filter into an editable MutableFilter, and converts an edited filter
 * back into a partial update request. Both directions pass the same five pieces in the same order:
 * excluded types, enabled accounts, disabled accounts, Trading Central aliases and Autochartist
 * aliases.
 */
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Blotter.Filter.Update;

namespace Mobile.ViewModels.Blotter.Filter
{
    [Export( InstanceKind.Single, typeof( IMutableFilterFactory ) )]
    public class MutableFilterFactory : IMutableFilterFactory
    {
        public IMutableFilter ToMutable( IBlotterFilter domainFilter )
        {
            return new MutableFilter( domainFilter.ExcludedTypes, domainFilter.EnabledAccounts,
                                      domainFilter.DisabledAccounts, domainFilter.TradingCentralAliases, domainFilter.AutochartistAliases );
        }

        /// <summary>
        /// Reads the filter's current snapshots, so ExcludedTypes is a fresh array. The last
        /// constructor argument is always null here.
        /// </summary>
        public IPartialUpdateFilterRequest ToUpdateRequest( IMutableFilter mutableFilter )
        {
            return new PartialUpdateFilterRequest( mutableFilter.ExcludedTypes, mutableFilter.EnabledAccounts,
                                                   mutableFilter.DisabledAccounts, mutableFilter.TradingCentralAliases, mutableFilter.AutochartistAliases, null );
        }
    }
}
