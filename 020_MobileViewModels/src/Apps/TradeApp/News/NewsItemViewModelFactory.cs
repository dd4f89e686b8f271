/*
 * Turns an economic calendar item into the matching view model for the news list. Group items
 * become header view models. Single events become news info view models built with false, whereas
 * the details page passes true. Any other item type throws ArgumentException.
 */
using Common.Domain.EconomicCalendar;
using Core.Container;
using Core.Container.Attributes;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
	[Export(InstanceKind.Single, typeof(INewsItemViewModelFactory))]
	public class NewsItemViewModelFactory : INewsItemViewModelFactory
	{
		private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;
		private readonly IFactory<IEconomicEventGroupInfo, IHeaderNewsInfoViewModel> _headerNewsInfoViewModelFactory;

		public NewsItemViewModelFactory(INewsInfoViewModelFactory newsInfoViewModelFactory, IFactory<IEconomicEventGroupInfo, IHeaderNewsInfoViewModel> headerNewsInfoViewModelFactory)
		{
			_newsInfoViewModelFactory = newsInfoViewModelFactory;
			_headerNewsInfoViewModelFactory = headerNewsInfoViewModelFactory;
		}

		public INewsInfoViewModelBase Create(IEconomicCalendarItemInfo economicCalendarItemInfo)
		{
			// The group check runs first, so an item that implements both interfaces is shown as a
			// header.
			if (economicCalendarItemInfo is IEconomicEventGroupInfo economicEventGroupInfo)
				return _headerNewsInfoViewModelFactory.Create(economicEventGroupInfo);

			if (economicCalendarItemInfo is IEconomicEventInfo economicEventInfo)
				return _newsInfoViewModelFactory.Create(economicEventInfo, false);

			throw new ArgumentException(nameof(economicCalendarItemInfo));
		}
	}
}
