/*
 * Reports every successful trading account creation to analytics. A single handler is attached to
 * the Succeeded events of both the demo and live creation controllers, and Dispose detaches it
 * from both. Each success builds an AccountCreatedAnalyticEvent from the created account and the
 * reason in the event arguments.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Account;
using Core.Container.Attributes;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Analytic.Monitors.TradingAccount
{
    [Export(InstanceKind.Single, typeof(ITradingAccountCreatedAnalyticMonitor))]
    public class TradingAccountCreatedAnalyticMonitor : ITradingAccountCreatedAnalyticMonitor
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICreateDemoTraderAccountController _createDemoTraderAccountController;
        private readonly ICreateLiveTraderAccountController _createLiveTraderAccountController;

        public TradingAccountCreatedAnalyticMonitor(
            IAnalyticService analyticService,
            ICreateDemoTraderAccountController createDemoTraderAccountController,
            ICreateLiveTraderAccountController createLiveTraderAccountController
        )
        {
            _analyticService = analyticService;
            _createDemoTraderAccountController = createDemoTraderAccountController;
            _createLiveTraderAccountController = createLiveTraderAccountController;

            // Both controllers share one handler. The event tells demo from live through the
            // account's IsLive flag, not through which controller fired.
            _createDemoTraderAccountController.Succeeded += OnAccountCreated;
            _createLiveTraderAccountController.Succeeded += OnAccountCreated;
        }

        private void OnAccountCreated(AccountCreatedArgs accountCreatedArgs)
        {
            var account = accountCreatedArgs.ICIdTraderAccount;
            // A missing TraderId becomes the type's default value, such as 0 for a numeric id, so
            // an account without an id is still tracked rather than skipped.
            var analyticEvent = new AccountCreatedAnalyticEvent(account.TraderId.GetValueOrDefault(), account.IsLive, accountCreatedArgs.Reason);
            _analyticService.Track(analyticEvent);
        }

        public void Dispose()
        {
            // After Dispose, further successes from either controller produce no analytics events.
            _createDemoTraderAccountController.Succeeded -= OnAccountCreated;
            _createLiveTraderAccountController.Succeeded -= OnAccountCreated;
        }
    }
}
