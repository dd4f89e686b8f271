/*
 * Creates offset rows for the offset list and hands each one the navigation service it holds. The
 * factory is a single shared instance, while each row is a new object.
 */
using Common.Domain.Deals;
using Mobile.ViewModels.Navigation;
using Core.Container.Attributes;
using Core.Container;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
	[Export(InstanceKind.Single, typeof(IDealOffsetViewModelsFactory))]
	public class DealOffsetViewModelsFactory : IDealOffsetViewModelsFactory
	{
		private readonly INavigationService _navigationService;

		public DealOffsetViewModelsFactory(INavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		public IDealOffsetViewModel CreateOffsetViewModel(IOffset offset)
		{
			return new DealOffsetViewModel(offset, _navigationService);
		}
	}
}
