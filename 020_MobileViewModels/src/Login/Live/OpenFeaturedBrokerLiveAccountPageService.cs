/*
 * Opens the featured-broker live-account page by pushing its view model with no parameters. It
 * reports itself as configured only while the featured brokers repository has items.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Login.Live
{
    [Export(InstanceKind.Single, typeof(IOpenFeaturedBrokerLiveAccountPageService))]
    public class OpenFeaturedBrokerLiveAccountPageService : IOpenFeaturedBrokerLiveAccountPageService
    {
        private readonly INavigationService _navigationService;
        private readonly IFeaturedBrokersRepository _featuredBrokersRepository;

        public OpenFeaturedBrokerLiveAccountPageService(INavigationService navigationService,
            IFeaturedBrokersRepository featuredBrokersRepository)
        {
            _navigationService = navigationService;
            _featuredBrokersRepository = featuredBrokersRepository;
        }

		public bool IsConfigured => _featuredBrokersRepository.HasItems;

		public void OpenFeaturedBrokerLiveAccountPage()
        {
            // Nothing here checks IsConfigured; the featured-broker command checks it through
            // CanExecute.
            _navigationService.Push(typeof(OpenFeaturedBrokerLiveAccountViewModel), null);
        }
    }
}
