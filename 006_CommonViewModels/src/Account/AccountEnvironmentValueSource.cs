/*
 * Exposes the trading account's environment type as a cached value that stays null until the
 * account repository reports ready. The repository's ready-state change and the account info's
 * update event both call Invalidate, so the base value source recomputes the value through
 * CalculateValue. Dispose detaches both handlers.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Listeners;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.Account
{
    [Export(InstanceKind.Single, typeof(IAccountEnvironmentValueSource))]
    public class AccountEnvironmentValueSource : ValueSource<EnvironmentType?>, IAccountEnvironmentValueSource, IUpdatedEventListener
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public AccountEnvironmentValueSource(ITradingAccountInfoRepository tradingAccountInfoRepository)
            : base(ThreadKind.NotImportant)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tradingAccountInfoRepository.IsReadyChanged += OnTradingAccountRepositoryReadyChanged;
            _tradingAccountInfo = _tradingAccountInfoRepository.TradingAccountInfo;
            // The account info object is read once here, so later changes reach this class only
            // through this listener and not by reading the repository again.
            _tradingAccountInfo.UpdatedEvent.AddListener(this, true);
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        private void OnTradingAccountRepositoryReadyChanged()
        {
            Invalidate();
        }

        protected override EnvironmentType? CalculateValue()
        {
            // Ready is checked first, so callers get null instead of an account type that may not
            // be loaded yet.
            if (!_tradingAccountInfoRepository.IsReady)
                return null;

            return _tradingAccountInfo.Type;
        }

        public void Dispose()
        {
            _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
            _tradingAccountInfoRepository.IsReadyChanged -= OnTradingAccountRepositoryReadyChanged;
        }
    }
}
