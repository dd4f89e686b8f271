/*
 * News blotter entry whose item type is chosen by the caller rather than fixed. Title, image URL,
 * summary and HTML description are kept read-only as passed.
 */
using System;

namespace Mobile.Domain.Blotter.Events.FxStreetNews
{
	public class FxStreetNewsItem : BlotterItemBase, IFxStreetNewsItem
	{
		public FxStreetNewsItem(
			long dynamicAndNotUniqueId,
			BlotterItemType itemType,
			DateTime utcItemTime,
			string analyticItemType,
			string title,
			string imageUrl,
			string summary,
			string htmlDescription)
			: base(dynamicAndNotUniqueId, itemType, utcItemTime, analyticItemType)
		{
			Title = title;
			ImageUrl = imageUrl;
			Summary = summary;
			HtmlDescription = htmlDescription;
		}

		public string Title { get; }
		public string ImageUrl { get; }
		public string Summary { get; }
		public string HtmlDescription { get; }
	}
}
