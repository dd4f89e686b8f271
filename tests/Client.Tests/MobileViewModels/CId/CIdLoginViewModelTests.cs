/*
 * Runs CIdLoginViewModel with its real validator and memento and fakes for every other dependency.
 * The constructor installs a single-thread command dispatcher factory and a resolver whose
 * component context returns an inline main-thread dispatcher, so dispatched work runs on the test
 * thread. The fake connection manager returns a new pending promise for each credentials login and
 * keeps it in _loginRequest. A test can therefore look at the view model while the login is in
 * flight, then complete it. The tests check validation errors, the arguments sent, whether the
 * command can run, and property change notices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Client.Tests.Support;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.Domain.Promises;
using Common.ViewModels.Localization;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Configurations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Xunit;

namespace Client.Tests.MobileViewModels.CId
{
    /// <summary>
    /// The sign-in screen checks its fields with CIdLoginViewModelValidator before the login is
    /// sent to the identity service through the connection manager.
    /// </summary>
    public class CIdLoginViewModelTests
    {
        /// <summary>
        /// Kept as the Fake rather than its Instance so tests can read the calls it recorded.
        /// </summary>
        private readonly Fake<IConnectionManager> _connectionManager;
        private readonly CIdLoginViewModel _viewModel;
        /// <summary>
        /// Replaced on each LoginToCIdWithCredentials call and null until the first one; only the
        /// test completes it.
        /// </summary>
        private Promise<CIdCredentialsAuthenticationResult> _loginRequest;

        public CIdLoginViewModelTests()
        {
            // These set process-wide instances, and each test's constructor sets them again before
            // building its view model.
            MobileCommandDispatcherFactory.SetInstance(new SingleThreadMobileCommandDispatcherFactory());
            var mainThreadDispatcher = new InlineMainThreadDispatcher();
            // Answers only Resolve for IMainThreadDispatcher; every other call gets null.
            var componentContext = Fake<IComponentContext>.Create((method, args) =>
                method.Name == nameof(IComponentContext.Resolve) && (Type)args[0] == typeof(IMainThreadDispatcher)
                    ? mainThreadDispatcher
                    : null);
            Resolver.Instance.Initialize(componentContext.Instance);

            // The login request stays pending until the test answers it, as the identity service would.
            _connectionManager = Fake<IConnectionManager>.Create((method, args) =>
                method.Name == nameof(IConnectionManager.LoginToCIdWithCredentials)
                    ? _loginRequest = new Promise<CIdCredentialsAuthenticationResult>()
                    : null);
            // Created once so the Lazy below always returns this same instance.
            var analyticService = Fake<IAnalyticService>.Create().Instance;

            _viewModel = new CIdLoginViewModel(
                Fake<IBuildConfiguration>.Create().Instance,
                _connectionManager.Instance,
                Fake<IFullScreenProgressService>.Create().Instance,
                Fake<IDialogService>.Create().Instance,
                Fake<IBrowserService>.Create().Instance,
                Fake<ICIdUrlService>.Create().Instance,
                Fake<IFactory<ITroubleshootingClickCommand>>.Create().Instance,
                new CIdAuthenticationViewModelMemento(),
                new CIdLoginViewModelValidator(),
                Fake<IThirdPartyAuthenticationService>.Create().Instance,
                Fake<INavigationService>.Create().Instance,
                Fake<ICIdApplicationVersionMismatchHandler>.Create().Instance,
                Fake<IMaintenanceModeInfoService>.Create().Instance,
                Fake<ILoginScreenService>.Create().Instance,
                new Lazy<IAnalyticService>(() => analyticService),
                Fake<IFactory<ISelectLanguageControlViewModel>>.Create().Instance,
                Fake<ICurrentCultureService>.Create().Instance,
                mainThreadDispatcher,
                Fake<IPlatformKindProvider>.Create().Instance,
                Fake<IForgotPasswordDialogService>.Create().Instance);
        }

        [Fact]
        public void EmptyLogin_IsRefusedByTheValidator_AndNothingIsSent()
        {
            // An empty login with an acceptable password shows the login-field rule on its own.
            _viewModel.EmailOrPellaro = "";
            _viewModel.Password = "secret";

            _viewModel.LoginCommand.Execute();

            Assert.True(_viewModel.HasErrors);
            Assert.Equal(MobileStrings.PELLARO_PleaseEnterYourEmailOrPELLARO, _viewModel.Errors[nameof(CIdLoginViewModel.EmailOrPellaro)]);
            // The validator stops the command before the connection manager is called at all.
            Assert.Empty(_connectionManager.CallsOf(nameof(IConnectionManager.LoginToCIdWithCredentials)));
        }

        [Fact]
        public void FilledLogin_IsSentWithThePasswordAndTheKeepMeLoggedInChoice()
        {
            _viewModel.EmailOrPellaro = "trader@example.com";
            _viewModel.Password = "secret";
            // Set to false so the last recorded argument shows the choice is passed through as
            // selected.
            _viewModel.IsKeepMeLoggedInSelected = false;

            _viewModel.LoginCommand.Execute();
            // Read while the login promise is still pending, to show a second login is refused
            // during sending.
            var canLoginWhileSending = _viewModel.LoginCommand.CanExecute();
            // Answered before the checks: xunit waits for the async void login to end.
            _loginRequest.RaiseCompleted(new CIdCredentialsAuthenticationResult("token", "one-time token", null, "reconnect token"));

            Assert.False(_viewModel.HasErrors);
            var call = Assert.Single(_connectionManager.CallsOf(nameof(IConnectionManager.LoginToCIdWithCredentials)));
            // Recorded arguments in call order: login, password, keep-me-logged-in.
            Assert.Equal(new object[] { "trader@example.com", "secret", false }, call);
            Assert.False(canLoginWhileSending);
            // Once the promise completes, the command can run again.
            Assert.True(_viewModel.LoginCommand.CanExecute());
        }

        [Fact]
        public void PasswordShorterThanFiveCharacters_IsRefusedEvenWithALogin()
        {
            _viewModel.EmailOrPellaro = "trader@example.com";
            // Four characters, one fewer than the five the error message asks for, while the login
            // itself is valid.
            _viewModel.Password = "1234";

            _viewModel.LoginCommand.Execute();

            Assert.Equal(MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers, _viewModel.Errors[nameof(CIdLoginViewModel.Password)]);
            Assert.Empty(_connectionManager.CallsOf(nameof(IConnectionManager.LoginToCIdWithCredentials)));
        }

        [Fact]
        public void ChangedLogin_ReachesAPropertyChangedSubscriber()
        {
            // Subscribed through the interface, as a binding would see the view model.
            var changed = new List<string>();
            ((INotifyPropertyChanged)_viewModel).PropertyChanged += (_, args) => changed.Add(args.PropertyName);

            _viewModel.EmailOrPellaro = "trader@example.com";

            Assert.Contains(nameof(CIdLoginViewModel.EmailOrPellaro), changed);
            Assert.Equal("trader@example.com", _viewModel.EmailOrPellaro);
        }

        /// <summary>
        /// Runs the work at once on the calling thread, which the test treats as the main thread.
        /// </summary>
        private sealed class InlineMainThreadDispatcher : IMainThreadDispatcher
        {
            /// <summary>
            /// A cancelled token skips the action but still returns a completed task, so an
            /// awaiting caller sees no cancellation.
            /// </summary>
            public Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, CancellationToken cancellationToken)
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    actionToExecute();
                }

                return Task.CompletedTask;
            }

            public Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, IPublicCancellationToken cancellationToken)
            {
                // Goes through the token's SystemThreadingToken so both overloads share the same
                // cancellation check.
                return ExecuteAsync(actionToExecute, priority, cancellationToken.SystemThreadingToken);
            }

            public Task TryExecuteSyncOrSchedule(Action actionToExecute, IPublicCancellationToken cancellationToken)
            {
                // Always runs at once at High priority; it never schedules work for later.
                return ExecuteAsync(actionToExecute, DispatcherPriority.High, cancellationToken);
            }
        }
    }
}
