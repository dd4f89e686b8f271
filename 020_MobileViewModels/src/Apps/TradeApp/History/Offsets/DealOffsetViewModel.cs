/*
 * Represents one offset row that points at another deal. It keeps only that deal's id, and its
 * open command pushes the deal details screen with that id, the same way a history row opens its
 * details. Dispose releases the command.
 */
using Common.Domain.Deals;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Core.Container.Attributes;
using Core.Container;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
	[Export(InstanceKind.PerDependency, typeof(IDealOffsetViewModel))]
	public class DealOffsetViewModel : ViewModel, IDealOffsetViewModel
	{
		private readonly INavigationService _navigationService;

		public DealOffsetViewModel(IOffset offset, INavigationService navigationService)
		{
			_navigationService = navigationService;
			Id = offset.DealId;
			OpenCommand = new MobileRelayCommand(Open, null, true);
		}

		public long Id { get; }
		public IMobileCommand OpenCommand { get; }

		private void Open()
		{
			var parameters = new DealDetailsViewModelParameters
			{
				DealId = Id
			};

			_navigationService.Push(typeof(DealDetailsViewModel), parameters);
		}

		public void Dispose()
		{
			OpenCommand.Dispose();
		}
	}
}
