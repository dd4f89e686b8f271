/*
 * Gives the symbol aliases toolbar item of this namespace its own type, adding no members.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    public interface IAutoChartistSymbolAliasesToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
