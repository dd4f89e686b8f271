/*
 * Builds and sends the copy help email. It first waits until the trading account info repository
 * is ready. It then fills a localized subject and body with the logged-in user's email, id and
 * nickname, the trading login and the product name. The finished message goes to a fixed help
 * address through ISendEmailService.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Services.Email;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
    [Export(InstanceKind.Single, typeof(ISendCopyHelpEmailService))]
    public class SendCopyHelpEmailService : ISendCopyHelpEmailService
    {
        #region Fields

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ISendEmailService _sendEmailService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        #endregion

        #region Ctor

        public SendCopyHelpEmailService(ISendEmailService sendEmailService,
            ICIdLoggedInUserService cIdLoggedInUserService,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IBuildConfiguration buildConfiguration)
        {
            _sendEmailService = sendEmailService;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _buildConfiguration = buildConfiguration;
        }

        #endregion

        #region ISendCopyHelpEmailService

        public async Task SendCopyHelpEmail(IPublicCancellationToken publicCancellationToken)
        {
            // Must finish before TradingAccountInfo.Login is read below. The caller's token lets
            // the wait be cancelled.
            await _tradingAccountInfoRepository.ReadyAsync(publicCancellationToken);

            // LoggedInUser may be null. The null-conditional reads below then pass null as the
            // user fields instead of throwing.
            ICIdUserProfile user = _cIdLoggedInUserService.LoggedInUser;
            var subject = MobileStrings.Copy__0_QuestionAboutMiriNexCopy.Format(user?.UserId);
            // Arguments are positional and must stay in the order the resource name lists: email,
            // user id, trader login, platform name, nickname.
            var body = MobileStrings.Copy_HelpEmailBody_0_Email_1_UserId_2_TraderLogin_3_PlatformName_4_Nickname.Format(
                user?.Email,
                user?.UserId,
                _tradingAccountInfoRepository.TradingAccountInfo.Login,
                _buildConfiguration.ProductName,
                user?.Nickname);

            await _sendEmailService.SendEmail("copy@platform.example", subject, body);
        }

        #endregion
    }
}
