/*
 * Sends Elronex users who have no trading accounts to account creation by replacing the navigation
 * back stack with ElronexCreateAccountViewModel. The check runs once at construction and again on
 * every IsReadyChanged of the credentials repository, until Dispose removes the handler.
 */
using System.Linq;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Login.Elronex;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Connection.Managers.Elronex
{
    public class ElronexShowCreateAccountPageIfNoTradingAccountsService : IShowCreateAccountPageIfNoTradingAccountsService
    {
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
        private readonly INavigationService _navigationService;

        public ElronexShowCreateAccountPageIfNoTradingAccountsService(ICloudCredentialsRepository cloudCredentialsRepository, INavigationService navigationService)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _navigationService = navigationService;
            _cloudCredentialsRepository.IsReadyChanged += ShowElronexCreateAccountViewModelIfNeeded;

            ShowElronexCreateAccountViewModelIfNeeded();
        }

        private void ShowElronexCreateAccountViewModelIfNeeded()
        {
            // Nothing happens while the repository is not ready, so an empty list that is still
            // loading does not trigger navigation. Once the repository is ready and holds at least
            // one credential, the check also does nothing.
            if (_cloudCredentialsRepository.IsReady && _cloudCredentialsRepository.Credentials.Any() == false)
            {
                _navigationService.SetBackStack(typeof(ElronexCreateAccountViewModel));
            }
        }

        public void Dispose() => _cloudCredentialsRepository.IsReadyChanged -= ShowElronexCreateAccountViewModelIfNeeded;
    }
}
