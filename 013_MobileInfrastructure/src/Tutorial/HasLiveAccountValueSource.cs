/*
 * Reports whether any linked account is live as a three-way value. It is null while the account
 * repository is not ready, true when at least one account has IsLive set, and false otherwise,
 * including for an empty account list. The value is invalidated when readiness or the account list
 * changes.
 */
using System.Linq;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IHasLiveAccountValueSource))]
    public class HasLiveAccountValueSource : ValueSource<bool?>, IHasLiveAccountValueSource
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public HasLiveAccountValueSource(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _loginableLinkedAccountRepository.IsReadyChanged += Invalidate;
            _loginableLinkedAccountRepository.Accounts.Changed += Invalidate;
        }

        protected override bool? CalculateValue()
        {
            if (_loginableLinkedAccountRepository.IsNotReady())
            {
                return null;
            }
            
            return _loginableLinkedAccountRepository.Accounts.Any(account => account.IsLive);
        }
    }
}
