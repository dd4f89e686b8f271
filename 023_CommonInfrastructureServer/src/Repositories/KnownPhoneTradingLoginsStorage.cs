/*
 * Collects logins that are known to belong to phone trading accounts, using the trading account
 * info repository. The constructor subscribes to the repository's ready changes, then runs the
 * handler once so the current state is picked up at once. Each time the repository is ready and
 * its account is phone trading, that login is added to the set and LoginsChanged is raised. This
 * storage's readiness follows the repository's. Nothing here removes logins, so the set grows
 * across accounts.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.Repositories
{
    [Export(InstanceKind.Single, typeof(IKnownPhoneTradingLoginsStorage))]
    public class KnownPhoneTradingLoginsStorage : ReadyStatusProviderBase, IKnownPhoneTradingLoginsStorage, IDisposable
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly HashSet<long> _phoneTradingLogins;

        public KnownPhoneTradingLoginsStorage(ITradingAccountInfoRepository tradingAccountInfoRepository) : base(ThreadKind.Main)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _phoneTradingLogins = new HashSet<long>();

            tradingAccountInfoRepository.IsReadyChanged += OnAccountRepositoryIsReadyChanged;
            // The account info object is captured once; each later ready change reads its current
            // IsPhoneTrading and Login.
            _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;
            OnAccountRepositoryIsReadyChanged();
        }

        public bool IsPhoneTradingLogin(long login)
        {
            return _phoneTradingLogins.Contains(login);
        }

        public event Action LoginsChanged;

        private void OnAccountRepositoryIsReadyChanged()
        {
            if (_tradingAccountInfoRepository.IsReady)
            {
                if (_tradingAccountInfo.IsPhoneTrading)
                {
                    _phoneTradingLogins.Add(_tradingAccountInfo.Login);
                    // This event is raised even when the login was already in the set, because the
                    // result of Add is not checked.
                    LoginsChanged.Raise();
                }

                IsReady = true;
            }
            else
            {
                IsReady = false;
            }
        }

        public void Dispose()
        {
            _tradingAccountInfoRepository.IsReadyChanged -= OnAccountRepositoryIsReadyChanged;
        }
    }
}
