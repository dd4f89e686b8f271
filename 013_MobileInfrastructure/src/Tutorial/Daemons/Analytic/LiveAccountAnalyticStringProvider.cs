/*
 * Describes the user's live account for analytics as one of three labels: no live account, a zero
 * balance, or funds present.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.ViewModels.Services.Accounts;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    [Export(InstanceKind.Single, typeof(ILiveAccountAnalyticStringProvider))]
    public class LiveAccountAnalyticStringProvider : ILiveAccountAnalyticStringProvider
    {
        private readonly ISwitchToLiveAccountProvider _switchToLiveAccountProvider;

        public LiveAccountAnalyticStringProvider(ISwitchToLiveAccountProvider switchToLiveAccountProvider)
        {
            _switchToLiveAccountProvider = switchToLiveAccountProvider;
        }

        public async Task<string> Get(IPublicCancellationToken publicCancellationToken)
        {
            // Waits for the provider to be ready before Get is called, so the credentials read
            // below reflect its loaded state.
            await _switchToLiveAccountProvider.ReadyAsync(publicCancellationToken);

            var traderCredentials = _switchToLiveAccountProvider.Get();

            // Null credentials mean there is no live account, so the balance is never looked at.
            if (traderCredentials is null)
            {
                return "noLive";
            }

            // Only a balance equal to zero gives "0balance"; any other value, negative included,
            // gives "hasFunds".
            return traderCredentials.Balance is 0 ? "0balance" : "hasFunds";
        }
    }
}
