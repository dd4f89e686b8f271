/*
 * Blotter item for a news entry with a title, image, summary and HTML body.
 */
namespace Mobile.Domain.Blotter.Events.FxStreetNews
{
	public interface IFxStreetNewsItem: IBlotterItem
	{
		string Title { get; }

		string ImageUrl { get; }

		string Summary { get; }

		string HtmlDescription { get; }
	}
}
