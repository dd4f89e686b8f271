/*
 * Exposes the toolbar items for blotter Autochartist details as a plain list of toolbar item view
 * models.
 */
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    public interface IBlotterAutochartistDetailsToolbarItemsProvider
    {
        List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}
