/*
 * Decides where to go once an order has been placed, based on the requested action, the current
 * back stack and the tutorial step. Going back closes the create-order screen on top. Otherwise
 * the back stack is replaced, either by the trade app or by the trade app with a symbol overview
 * for the given symbol. The Orders tab is selected only for NavigateToOrders, and every other
 * action selects Positions. While the tutorial is on its order-placing or position-open step, no
 * navigation happens once a symbol overview is in the back stack.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Extensions;
using Common.Domain.ValueSources;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Navigation
{
	[Export(InstanceKind.Single, typeof(IAfterOrderPlaceNavigationService))]
	public class AfterOrderPlaceNavigationService : IAfterOrderPlaceNavigationService
	{
		private readonly IBackStackInformationService _backStackInformationService;
		private readonly ICloseTopViewModelService _closeTopViewModelService;
		private readonly INavigationService _navigationService;
		private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;

		public AfterOrderPlaceNavigationService(
			IBackStackInformationService backStackInformationService,
			INavigationService navigationService,
			ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
			ICloseTopViewModelService closeTopViewModelService)
		{
			_backStackInformationService = backStackInformationService;
			_navigationService = navigationService;
			_tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
			_closeTopViewModelService = closeTopViewModelService;
		}

		public void NavigateTo(AfterPlaceOrderNavigationAction afterPlaceOrderNavigationAction, string symbolName)
		{
			// CloseTopViewModelService closes the top only if it is exactly CreateOrderViewModel;
			// if not, it reports a dev failure and nothing is closed.
			if (afterPlaceOrderNavigationAction == AfterPlaceOrderNavigationAction.NavigateBack)
			{
				_closeTopViewModelService.CloseTopViewModel(typeof(CreateOrderViewModel));
				return;
			}

			// Without a symbol overview in the back stack, the whole stack is replaced by the
			// trade app, opened on the Orders or Positions tab.
			if (_backStackInformationService.ContainsExactType(typeof(SymbolOverviewViewModel)) == false)
			{
				var tradeTabs = afterPlaceOrderNavigationAction == AfterPlaceOrderNavigationAction.NavigateToOrders
					? TradeTabs.Orders
					: TradeTabs.Positions;

				var parameters = new TradeAppViewModelParameters
				{
					DesiredTabKind = tradeTabs
				};

				_navigationService.SetBackStack(typeof(TradeAppViewModel), parameters);
				return;
			}

			// Both tutorial states leave the back stack untouched, so the tutorial's own flow
			// keeps control of the screen.
			if (_tutorialCurrentStepValueSource.Value is IPlacingOrderTutorialState || _tutorialCurrentStepValueSource.Value is IPositionIsNowOpenTutorialState)
			{
				return;
			}

			var desiredTabKind = afterPlaceOrderNavigationAction == AfterPlaceOrderNavigationAction.NavigateToOrders
				? SymbolOverviewTabs.Orders
				: SymbolOverviewTabs.Positions;

			// The trade-app factory puts TradeAppViewModel ahead of SymbolOverviewViewModel unless
			// that type passes its IsAssignableTo<TradeAppViewModel> check.
			var backStack = BackStackConfigurationFactory.TradeApp.Create<SymbolOverviewViewModel>(new SymbolOverviewViewModelParameters
			{
				SymbolName = symbolName,
				DesiredTabKind = desiredTabKind
			});

			_navigationService.SetBackStack(backStack);
		}
	}
}
