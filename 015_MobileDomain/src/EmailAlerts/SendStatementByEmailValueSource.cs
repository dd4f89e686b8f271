/*
 * Holds whether account statements go out by email. This is true only when a logged-in user with a
 * confirmed email exists and the trading account has statement emails switched on. Updates to the
 * account info or the user profile invalidate the value so it is calculated again.
 */
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Mobile.Domain.EmailAlerts
{
    public interface ISendStatementByEmailValueSource : IValueSource<bool>
    {
    }

    [Export(InstanceKind.Single, typeof(ISendStatementByEmailValueSource))]
    public class SendStatementByEmailValueSource : ValueSource<bool>, ISendStatementByEmailValueSource
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;

        public SendStatementByEmailValueSource(ITradingAccountInfo tradingAccountInfo, ICIdLoggedInUserService cIdLoggedInUserService)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _cIdLoggedInUserService = cIdLoggedInUserService;

            // Subscribed for the whole lifetime of this instance. Nothing here unsubscribes.
            _tradingAccountInfo.Updated += Invalidate;
            _cIdLoggedInUserService.ProfileUpdated += Invalidate;
        }

        protected override bool CalculateValue()
        {
            // With no logged-in user the conditional access yields null, and null == true is
            // false, so the result is false without reading the account flag.
            return _cIdLoggedInUserService.LoggedInUser?.IsEmailConfirmed == true
                   && _tradingAccountInfo.AreStatementsSendByEmail;
        }
    }
}
