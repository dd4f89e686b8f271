/*
 * Keeps a login-keyed dictionary of trader credentials that mirrors the cloud credentials
 * repository and also holds the phone trading provider's temporary user. The constructor
 * subscribes to the cloud collection's added, removed and cleared events, then fills the
 * dictionary from the cloud collection's current items plus the temporary user. Incoming cloud
 * credentials are dropped when the dictionary already holds the same login and that login counts
 * as phone trading, so phone trading entries are not replaced by cloud ones. A clear of the cloud
 * collection empties and rebuilds the dictionary, and Dispose detaches the three handlers before
 * base disposal.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Account.PhoneTrading;
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories
{
    [Export(InstanceKind.Single, typeof(IFrontendCredentialsRepository))]
    public class FrontendCredentialsRepository : ReadyStatusWrapper, IFrontendCredentialsRepository
    {
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
        private readonly IPhoneTradingCredentialsProvider _phoneTradingCredentialsProvider;
        private readonly IKnownPhoneTradingLoginsStorage _phoneTradingLoginsStorage;

        /// <summary>
        /// The cloud repository is passed to the base wrapper. The dictionary must be created
        /// before Initialize, because both the handlers and the first fill write into it.
        /// </summary>
        public FrontendCredentialsRepository(ICloudCredentialsRepository cloudCredentialsRepository, IPhoneTradingCredentialsProvider phoneTradingCredentialsProvider, IKnownPhoneTradingLoginsStorage phoneTradingLoginsStorage, IRepositoryItemsDictionaryFactory repositoryItemsDictionaryFactory) : base(cloudCredentialsRepository)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _phoneTradingCredentialsProvider = phoneTradingCredentialsProvider;
            _phoneTradingLoginsStorage = phoneTradingLoginsStorage;

            // The key selector is Login, so the dictionary holds at most one entry per login.
            Credentials = repositoryItemsDictionaryFactory.Create<long, ITraderCredentials>(x => x.Login);
            Initialize();
        }

        public IRepositoryItemsDictionary<long, ITraderCredentials> Credentials { get; }

        public ITraderCredentials GetCredentialsByLogin(long login)
        {
            ITraderCredentials credentials;
            // The bool result is ignored; the caller gets whatever TryGetValue writes to the out
            // value.
            Credentials.TryGetValue(login, out credentials);
            return credentials;
        }

        private void Initialize()
        {
            // Handlers are attached before the initial fill.
            _cloudCredentialsRepository.Credentials.ItemsAdded += OnCloudCredentialsAdded;
            _cloudCredentialsRepository.Credentials.ItemsRemoved += OnCloudCredentialsRemoved;
            _cloudCredentialsRepository.Credentials.Cleared += OnCloudCredentialsCleared;

            InitializeCredentials();
        }

        private void OnCloudCredentialsAdded(IEnumerable<ITraderCredentials> newItems)
        {
            AddCloudCredentials(newItems.ToArray());
        }

        private void ReinitializeCredentials()
        {
            Credentials.Clear();
            InitializeCredentials();
        }

        private void OnCloudCredentialsRemoved(IEnumerable<ITraderCredentials> removedItems)
        {
            // Removal passes the removed cloud items themselves, not their logins.
            Credentials.RemoveRange(removedItems.ToArray());
        }

        private void InitializeCredentials()
        {
            AddCloudCredentials(_cloudCredentialsRepository.Credentials.ToArray());
            if (_phoneTradingCredentialsProvider.TemporaryUser != null)
            {
                AddTemporaryCredentials(_phoneTradingCredentialsProvider.TemporaryUser);
            }
        }

        private void AddTemporaryCredentials(TraderCredentials temporaryUser)
        {
            // Removing by key first makes the temporary user replace any entry with the same login
            // instead of clashing with it.
            Credentials.RemoveByKey(temporaryUser.Login);
            Credentials.Add(temporaryUser);
        }

        private void AddCloudCredentials(ICollection<ITraderCredentials> newCredentials)
        {
            // Example: the temporary user has login 5 and the cloud adds logins 5 and 7. Login 5
            // already exists and is phone trading, so it is filtered out. Login 7 has no entry, so
            // it passes and is added.
            var credentialsToAdd = newCredentials
                .Select(credentials => new
                                       {
                                           credentials,
                                           existingCredentialsWithSameLogin = Credentials.GetItemOrDefault(credentials.Login, default(ITraderCredentials))
                                       })
                .Where(a => a.existingCredentialsWithSameLogin == null || !IsPhoneTradingCredentials(a.existingCredentialsWithSameLogin))
                .Select(a => a.credentials)
                .ToArray();
            Credentials.AddRange(credentialsToAdd);
        }

        private bool IsPhoneTradingCredentials(ITraderCredentials existingCredentialsWithSameLogin)
        {
            var login = existingCredentialsWithSameLogin.Login;
            // && binds tighter than ||, so the temporary user check only runs when the login is
            // not in the phone trading storage.
            return _phoneTradingLoginsStorage.IsPhoneTradingLogin(login) || _phoneTradingCredentialsProvider.TemporaryUser != null && _phoneTradingCredentialsProvider.TemporaryUser.Login == login;
        }

        private void OnCloudCredentialsCleared()
        {
            // The dictionary is rebuilt rather than just cleared, so the temporary user survives a
            // cloud clear.
            ReinitializeCredentials();
        }

        public override void Dispose()
        {
            _cloudCredentialsRepository.Credentials.ItemsAdded -= OnCloudCredentialsAdded;
            _cloudCredentialsRepository.Credentials.ItemsRemoved -= OnCloudCredentialsRemoved;
            _cloudCredentialsRepository.Credentials.Cleared -= OnCloudCredentialsCleared;

            base.Dispose();
        }
    }
}
