/*
 * Picks and runs the promise that creates the user's first trading account. The choice comes from
 * the FirstAccountCreationMethod value in the GUI settings section. Each creation method has its
 * own factory, and every factory is keyed by the caller's cancellation token. Settings also feed
 * the ReadyStatusWrapper base, whose IsReady gates every call. A successful result raises
 * AccountSuccessfullyCreated with the new credentials. The type is a single shared instance that
 * must be built and called on the main thread.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Common.ViewModels.Account;
using Common.Domain.Application.Ready;
using Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.Container;
using Core.GuiSettings.Model.PELLARO;
using Common.Domain.CId.Authentication;
using Common.Domain.Account;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    /// <summary>
    /// Exported as a single instance, so AccountSuccessfullyCreated subscribers are shared by every
    /// consumer of the service.
    /// </summary>
    [Export(InstanceKind.Single, typeof(Common.Domain.CId.Authentication.IAutoCreateNewTradingAccountService))]
    public class AutoCreateNewTradingAccountService : ReadyStatusWrapper, IAutoCreateNewTradingAccountService
    {
        private readonly IFactory<CancellationToken, ICreateDefaultLinkedDemoAccountPromise> _createDemoAccountActionFactory;
        private readonly IFactory<CancellationToken, ICreateDemoAndLiveAuthenticateDemoPromise> _createDemoAndLiveAuthenticateDemoPromiseFactory;
        private readonly IFactory<CancellationToken, ICreateDemoAndLiveAuthenticateLivePromise> _createDemoAndLiveAuthenticateLivePromiseFactory;
        private readonly IFactory<CancellationToken, ICreateDefaultLinkedLiveAccountPromise> _createLiveAccountActionFactory;
        private readonly IFactory<CancellationToken, IWaitForAccountPromise> _waitForAccountPromiseFactory;
        private readonly IGuiSettings<Core.GuiSettings.Model.PELLARO.PELLAROSettingsSection> _settings;

        public AutoCreateNewTradingAccountService(
            IGuiSettings<Core.GuiSettings.Model.PELLARO.PELLAROSettingsSection> settings, 
            IFactory<CancellationToken, ICreateDefaultLinkedLiveAccountPromise> createLiveAccountActionFactory, 
            IFactory<CancellationToken, ICreateDefaultLinkedDemoAccountPromise> createDemoAccountActionFactory, 
            IFactory<CancellationToken, ICreateDemoAndLiveAuthenticateDemoPromise> createDemoAndLiveAuthenticateDemoPromiseFactory,
            IFactory<CancellationToken, ICreateDemoAndLiveAuthenticateLivePromise> createDemoAndLiveAuthenticateLivePromiseFactory,
            IFactory<CancellationToken, IWaitForAccountPromise> waitForAccountPromiseFactory): base(settings)
        {
            // Construction is asserted to happen on the main thread, the same thread CreateAccount
            // requires.
            ThreadAssert.IsMain();
            _settings = settings;
            _createLiveAccountActionFactory = createLiveAccountActionFactory;
            _createDemoAccountActionFactory = createDemoAccountActionFactory;
            _createDemoAndLiveAuthenticateDemoPromiseFactory = createDemoAndLiveAuthenticateDemoPromiseFactory;
            _createDemoAndLiveAuthenticateLivePromiseFactory = createDemoAndLiveAuthenticateLivePromiseFactory;
            _waitForAccountPromiseFactory = waitForAccountPromiseFactory;
        }

        /// <summary>
        /// Throws InvalidOperationException when the settings-based readiness is not yet reached,
        /// rather than returning a failed promise. Callers must therefore check readiness or catch
        /// the exception.
        /// </summary>
        public IPromise<AuthenticationActionResult> CreateAccount(CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            if (!IsReady)
            {
                throw new InvalidOperationException("AutoCreateNewTradingAccountService is not ready");
            }

            // Only a successful promise raises the event. Failures and cancellation reach the
            // caller through the returned promise without notifying subscribers.
            return CreateAccountPromise(cancellationToken)
                .OnSuccess(result =>
                           {
                               RaiseAccountSuccessfullyCreated(result.Credentials);
                           });
        }

        /// <summary>
        /// Receives the credentials of the account just created. It is raised from a success
        /// callback of the creation promise.
        /// </summary>
        public event Action<ITraderCredentials> AccountSuccessfullyCreated;

        /// <summary>
        /// Reads the setting at call time, so a settings change between calls changes which kind of
        /// account the next call creates.
        /// </summary>
        private IPromise<AuthenticationActionResult> CreateAccountPromise(CancellationToken cancellationToken)
        {
            switch (_settings.Section.FirstAccountCreationMethod)
            {
                case FirstAccountCreationMethod.Demo:
                    return _createDemoAccountActionFactory.Create(cancellationToken);

                case FirstAccountCreationMethod.Live:
                    return _createLiveAccountActionFactory.Create(cancellationToken);

                // Creates both a demo and a live account and authenticates with the demo one. The
                // next case does the same but authenticates with the live one.
                case FirstAccountCreationMethod.DemoAndLiveAuthenticatedAsDemo:
                    return _createDemoAndLiveAuthenticateDemoPromiseFactory.Create(cancellationToken);

                case FirstAccountCreationMethod.DemoAndLiveAuthenticatedAsLive:
                    return _createDemoAndLiveAuthenticateLivePromiseFactory.Create(cancellationToken);

                // Does not create an account itself but uses a promise named for waiting until an
                // account exists.
                case FirstAccountCreationMethod.WaitForAccount:
                    return _waitForAccountPromiseFactory.Create(cancellationToken);

                // Any enum value not listed above, such as one added later, throws here before any
                // promise is created.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Uses the Raise extension instead of invoking the delegate directly.
        /// </summary>
        private void RaiseAccountSuccessfullyCreated(ITraderCredentials credentials)
        {
            AccountSuccessfullyCreated.Raise(credentials);
        }
    }
}
