/*
 * Gives the blotter target symbol aliases toolbar item a distinct type with no members.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    public interface IBlotterTargetSymbolAliasesToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
