/*
 * Maps one FxStreet news item to an HTML string through the single GetHtml call.
 */
using Mobile.Domain.Blotter.Events.FxStreetNews;

namespace Mobile.ViewModels.Blotter.Items.FxStreetNews
{
    public interface IFxStreetHtmlDescriptionProvider
    {
        string GetHtml(IFxStreetNewsItem fxStreetNewsItem);
    }
}
