/*
 * Narrows the Autochartist details view model to a blotter-specific type without new members.
 */
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    public interface IBlotterAutochartistDetailsViewModel : IAutochartistDetailsViewModel
    {
    }
}
