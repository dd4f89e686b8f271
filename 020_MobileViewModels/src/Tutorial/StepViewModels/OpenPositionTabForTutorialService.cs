/*
 * Switches the symbol overview screen to its positions tab for the tutorial. If the top view model
 * is not a symbol overview, the cast yields null and the call does nothing.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
	[Export(InstanceKind.Single, typeof(IOpenPositionTabForTutorialService))]
	public class OpenPositionTabForTutorialService : IOpenPositionTabForTutorialService
	{
		private readonly ITopViewModelService _topViewModelService;

		public OpenPositionTabForTutorialService(ITopViewModelService topViewModelService)
		{
			_topViewModelService = topViewModelService;
		}

		public void MoveToPositionTab()
		{
			(_topViewModelService.ViewModelInstance as ISymbolOverviewViewModel)?.SetSelectedTab(typeof(ISymbolPositionsTabViewModel));
		}
	}
}
