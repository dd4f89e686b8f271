/*
 * Toolbar item that holds a mutable list of child items, which form its menu.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.TabToolbarItems
{
    public interface IToolbarMenuViewModel : IToolbarItemViewModel
    {
        List<IToolbarItemViewModel> MenuItems { get; }
    }
}
