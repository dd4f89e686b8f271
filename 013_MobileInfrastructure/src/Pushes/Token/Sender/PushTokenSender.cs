/*
 * Registers the persisted push token with the server once for each broker of the linked accounts.
 * Every trigger starts a single async operation built from TryToSendTokenAsync: construction, a
 * token change, the connection or account repository becoming ready, or a time offset change. An
 * attempt skips sending unless the connection and repository are ready and a token exists. It then
 * sends one subscribe request per distinct broker and, only if all succeed, records LastSentToken
 * and raises TokenSent. Dispose unsubscribes the four events and disposes the operation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.CId.Authentication;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Common.Domain.User;
using Common.ViewModels.Localization;
using Core.Container.Attributes;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Main;
using Mobile.Infrastructure.Pushes.Token.Holder;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;
using LoggerFactory = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Infrastructure.Pushes.Token.Sender
{
    [Export(InstanceKind.Single, typeof(IPushTokenSender))]
    public sealed class PushTokenSender : IPushTokenSender, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushTokenSender));
        private readonly ILoginableLinkedAccountRepository _accountRepository;
        private readonly ISingularAsyncOperation _asyncOperation;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IPushTokenPersistenceService _pushTokenPersistenceService;
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        public PushTokenSender(IPushTokenPersistenceService pushTokenPersistenceService,
                               ICIdMainConnectionManager cIdMainConnectionManager,
                               IPlatformKindProvider platformKindProvider,
                               ICurrentCultureService currentCultureService,
                               IUserTimeOffsetService userTimeOffsetService,
                               ISingularAsyncOperationFactory singularAsyncOperationFactory,
                               ILoginableLinkedAccountRepository accountRepository)
        {
            ThreadAssert.IsMain();

            _accountRepository = accountRepository;

            _pushTokenPersistenceService = pushTokenPersistenceService;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _platformKindProvider = platformKindProvider;
            _currentCultureService = currentCultureService;
            _userTimeOffsetService = userTimeOffsetService;

            // All triggers go through this one operation object, created from TryToSendTokenAsync,
            // rather than calling that method directly.
            _asyncOperation = singularAsyncOperationFactory.Create(TryToSendTokenAsync);
            _pushTokenPersistenceService.TokenChanged += TryToSendToken;
            _cIdMainConnectionManager.Ready += TryToSendToken;
            _userTimeOffsetService.TimeOffsetChanged += TryToSendToken;
            _accountRepository.Ready += TryToSendToken;

            TryToSendToken();
        }

        public event Action TokenSent;
        /// <summary>
        /// Updated only after every broker request has succeeded, so it can lag behind the
        /// persisted token.
        /// </summary>
        public string LastSentToken { get; private set; }

        private void TryToSendToken()
        {
            _asyncOperation.Start();
        }

        private async Task TryToSendTokenAsync(IPublicCancellationToken publicCancellationToken)
        {
            var pushToken = _pushTokenPersistenceService.Token;

            // A null or empty token, or an unready connection or repository, ends the attempt with
            // only a log line; one of the subscribed events triggers the next try.
            if (_cIdMainConnectionManager.IsNotReady() ||
                _accountRepository.IsNotReady() ||
                pushToken.IsNullOrEmpty())
            {
                _logger.Info($"Skip push token sending. _cIdMainConnectionManager.IsReady: {_cIdMainConnectionManager.IsReady}, " +
                             $"_accountRepository.IsReady {_accountRepository.IsReady}, " +
                             $"pushToken: {pushToken.ToStringOrNullValue()}");

                return;
            }

            // Stays false when there are no accounts, so an empty broker list sends nothing and
            // does not count as a successful send.
            var succeed = false;

            // Accounts that share a broker produce one request: brokers A, A and B give two
            // requests, one for A and one for B.
            var brokers = _accountRepository.Accounts.Select(a => a.BrokerName).Distinct().ToArray();
            foreach (var broker in brokers)
            {
                // The checked cast makes an out-of-range millisecond value throw
                // OverflowException; a three-hour offset is sent as 10800000.
                var message = new ProtoCIDClientSubscribePushTokenReq
                    {
                        RegistrationToken = pushToken,
                        BrokerName = broker,
                        System = _platformKindProvider.IsIos ? ProtoCIDOperationSystem.Ios : ProtoCIDOperationSystem.Android,
                        Localization = _currentCultureService.GetCurrentCultureName(),
                        TimezoneShift = checked((long)_userTimeOffsetService.UserTimeOffset.TotalMilliseconds)
                    };

                var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDClientSubscribePushTokenRes>(message, publicCancellationToken);

                // A null response counts as failure, and the first failure stops the loop, so
                // later brokers are not tried in this attempt.
                succeed = result?.Succeed ?? false;

                if (!succeed)
                {
                    break;
                }
            }

            if (succeed)
            {
                // Records the token read at the start of the attempt, even if the persisted token
                // changed during the awaits.
                LastSentToken = pushToken;

                TokenSent.Raise();
            }

            _logger.Info($"Push token sending succeed: {succeed}");
        }

        public void Dispose()
        {
            _pushTokenPersistenceService.TokenChanged -= TryToSendToken;
            _cIdMainConnectionManager.Ready -= TryToSendToken;
            _userTimeOffsetService.TimeOffsetChanged -= TryToSendToken;
            _accountRepository.Ready -= TryToSendToken;
            _asyncOperation.Dispose();
        }
    }
}
