/*
 * Exposes the blotter target's toolbar items as a plain list of toolbar item view models.
 */
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    public interface IBlotterTargetToolbarItemsProvider
    {
        List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}
