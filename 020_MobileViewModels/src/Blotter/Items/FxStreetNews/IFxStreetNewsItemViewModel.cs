/*
 * Adds to IBlotterItemViewModel the get-only data of an FxStreet news card: title, summary, an
 * image view model and a details command.
 */
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.FxStreetNews
{
    public interface IFxStreetNewsItemViewModel : IBlotterItemViewModel
    {
        string Title { get; }
        IImageViewModel ImageViewModel { get; }
        string Summary { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }
}
