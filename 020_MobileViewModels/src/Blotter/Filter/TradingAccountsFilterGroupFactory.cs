/*
 * Builds the "Trading accounts" checkbox group for a mutable filter, with one account option for
 * each enabled or disabled account.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Blotter.Filter
{
    [Export( InstanceKind.Single, typeof( ITradingAccountsFilterGroupFactory ) )]
    public class TradingAccountsFilterGroupFactory : ITradingAccountsFilterGroupFactory
    {
        private readonly IFilterGroupViewModelFactory _filterGroupViewModelFactory;
        private readonly IFilterOptionFactory _filterOptionFactory;

        [UsedImplicitly]
        public TradingAccountsFilterGroupFactory(IFilterOptionFactory filterOptionFactory, IFilterGroupViewModelFactory filterGroupViewModelFactory)
        {
            _filterOptionFactory = filterOptionFactory;
            _filterGroupViewModelFactory = filterGroupViewModelFactory;
        }

        public ICheckBoxTreeGroupViewModel Create( IMutableFilter filter )
        {
            // Takes its order from FilterAccounts: live accounts first, then by login from highest
            // to lowest. Every option shares the same filter, so toggling one moves its account
            // between the filter's enabled and disabled lists.
            var options = filter.FilterAccounts
                                .Select( account => _filterOptionFactory.CreateAccountOption( filter, account ) )
                                .ToArray();
            return _filterGroupViewModelFactory.Create( MobileStrings.TradingAccounts, options );
        }
    }
}
