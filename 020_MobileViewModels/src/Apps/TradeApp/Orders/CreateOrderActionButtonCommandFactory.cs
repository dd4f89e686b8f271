/*
 * Builds the create-order action button. Each overload narrows to a parameters getter. The one
 * navigation command it wraps calls that getter, raises the create-order-clicked event and pushes
 * the order entry screen, all at tap time. The factory is registered as a single instance and
 * keeps only its three injected services.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// Single: it holds no per-call state, and every button it builds resolves its parameters
    /// only when tapped.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICreateOrderActionButtonCommandFactory))]
    public class CreateOrderActionButtonCommandFactory : ICreateOrderActionButtonCommandFactory
    {
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly ICreateOrderClickedFromActionButtonEventSource _createOrderClickedFromActionButtonEventSource;
        private readonly INavigationService _navigationService;

        public CreateOrderActionButtonCommandFactory(
            ICreateOrderClickedFromActionButtonEventSource createOrderClickedFromActionButtonEventSource,
            INavigationService navigationService,
                INavigationCommandFactory navigationCommandFactory)
        {
            _createOrderClickedFromActionButtonEventSource = createOrderClickedFromActionButtonEventSource;
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
        }

        public ActionButtonCommand Create(ICreateOrderViewModelParametersFactory parametersFactory)
        {
            // Passes the factory's Create method as a delegate, so a fresh set of parameters is
            // built on every tap rather than once here.
            return Create(parametersFactory.Create);
        }

        public ActionButtonCommand Create(CreateOrderViewModelParameters parameters)
        {
            // Captures a fixed parameters object, so every tap pushes that same instance.
            return Create(() => parameters);
        }

        public ActionButtonCommand Create(Func<CreateOrderViewModelParameters> parametersGetter)
        {
            // The getter runs before the event is raised, so if it throws, neither the event nor
            // the navigation happens.
            var command = _navigationCommandFactory.Create(() =>
            {
                var parameters = parametersGetter.Invoke();
                _createOrderClickedFromActionButtonEventSource.Raise();
                _navigationService.Push(typeof(CreateOrderViewModel), parameters);
            });

            return new ActionButtonCommand(command, ActionButtonType.CreateOrder);
        }
    }
}
