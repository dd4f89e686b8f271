/*
 * Picks the demo account the tutorial should use from the user's linked accounts. It is recomputed
 * whenever the current login, the repository's readiness, its account list or any single account
 * changes. The result is null while the repository is not ready or when no account qualifies.
 */
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IDemoAccountForTutorialValueSource))]
    public class DemoAccountForTutorialValueSource : ValueSource<ICIdTraderAccount>, IDemoAccountForTutorialValueSource
    {
        private readonly Common.Domain.Account.ITradingAccountInfo _tradingAccountInfo;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public DemoAccountForTutorialValueSource(Common.Domain.Account.ITradingAccountInfo tradingAccountInfo,
            ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            // Every event that can change the candidates or the excluded login triggers
            // Invalidate. The AccountUpdated handler drops its argument because any update may
            // change a balance or a flag.
            _tradingAccountInfo.LoginChanged += Invalidate;
            _loginableLinkedAccountRepository.IsReadyChanged += Invalidate;
            _loginableLinkedAccountRepository.Accounts.Changed += Invalidate;
            _loginableLinkedAccountRepository.AccountUpdated += _ => Invalidate();
        }

        protected override ICIdTraderAccount CalculateValue()
        {
            if (_loginableLinkedAccountRepository.IsNotReady())
            {
                return null;
            }
            
            // A candidate must not be the logged-in account, must not be live, must have full
            // access rights and must not be limited-risk.
            var demos = _loginableLinkedAccountRepository.Accounts.Where(account =>
                account.TraderLogin != _tradingAccountInfo.Login &&
                account.IsLive == false &&
                account.AccountAccessRights == AccountAccessRights.FullAccess && 
                !account.IsLimitedRisk).ToList();
            if (!demos.Any())
            {
                return null;
            }

            // Ties on the highest balance go to the earliest account in repository order, so
            // balances 500, 1200, 1200 return the first 1200 account.
            var maxBalance = demos.Max(account => account.Balance);
            return demos.First(account => account.Balance == maxBalance);
        }
    }
}
