/*
 * Event id, date time and asset that the details page looks up.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
	public class NewsDetailsViewModelParameters
	{
		public string NewsInfoId { get; set; }
		public DateTime DateTime { get; set; }
		public string Asset { get; set; }
	}
}
