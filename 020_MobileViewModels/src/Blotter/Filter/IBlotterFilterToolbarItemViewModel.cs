/*
 * Gives the blotter filter toolbar item a separate type with no added members.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Blotter.Filter
{
    public interface IBlotterFilterToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
