/*
 * Picks the view model for a filter option. Symbol alias options get a subclass that also carries
 * a navigation command to their symbol list page, and every other option gets the plain checkbox
 * view model.
 */
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
    [Export( InstanceKind.Single, typeof( IBlotterFilterOptionViewModelFactory ) )]
    public class BlotterFilterOptionViewModelFactory : IBlotterFilterOptionViewModelFactory
    {
        private readonly INavigationCommandFactory _navigationCommandFactory;

        public BlotterFilterOptionViewModelFactory( INavigationCommandFactory navigationCommandFactory )
        {
            _navigationCommandFactory = navigationCommandFactory;
        }

        public ICheckBoxTreeItemViewModel Create( IFilterOption filterOption )
        {
            // Checked first because BlotterSymbolAliasesOptionViewModel derives from
            // BlotterFilterOptionViewModel. The base case below would drop the navigation command
            // for these options.
            var symbolAliasesOption = filterOption as SymbolAliasesOption;
            if (symbolAliasesOption != null)
                return new BlotterSymbolAliasesOptionViewModel( symbolAliasesOption, _navigationCommandFactory );

            return new BlotterFilterOptionViewModel( filterOption );
        }
    }
}
