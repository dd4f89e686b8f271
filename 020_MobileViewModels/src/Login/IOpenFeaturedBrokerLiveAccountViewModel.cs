/*
 * Full-screen page that lists featured broker view models in a UI-thread collection, plus a
 * command to see more brokers.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Validation;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Login
{
    public interface IOpenFeaturedBrokerLiveAccountViewModel
        : IPageViewModel, IFullScreenViewModel
    {
        IUIThreadCollection<IFeaturedBrokerViewModel> Brokers { get; }
        IMobileCommand SeeMoreBrokersCommand { get; }
    }
}
