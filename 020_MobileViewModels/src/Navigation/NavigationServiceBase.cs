/*
 * Base for navigation services. Each public operation checks the shared INavigationState lock and,
 * if navigation is unlocked, hands the work to an abstract Internal method that a derived class
 * implements. Type-based pushes also update the selected app, and back-stack changes are validated
 * and logged before they are applied. The public void methods do not await the tasks returned by
 * the Internal push methods, so callers get control back before navigation finishes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;

namespace Mobile.ViewModels.Navigation
{
    public abstract class NavigationServiceBase : INavigationService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentAppService _currentAppService;
        private readonly INavigationState _navigationState;

        protected NavigationServiceBase(
            INavigationState navigationState,
            ICurrentAppService currentAppService,
            IBuildConfiguration buildConfiguration)
        {
            _navigationState = navigationState;
            _currentAppService = currentAppService;
            _buildConfiguration = buildConfiguration;
        }

        protected abstract Task PushInternal(INavigatableViewModel viewModel);

        protected abstract Task PushInternal(Type viewModelType, object parameter = null);

        protected abstract void SetBackStackInternal(IBackStackConfiguration backStackConfiguration);

        /// <summary>
        /// Unlike the type-based overload, this one neither asserts the main thread nor updates the
        /// selected app.
        /// </summary>
        public void Push(INavigatableViewModel viewModel)
        {
            if (_navigationState.IsLocked)
            {
                return;
            }

            PushInternal(viewModel);
        }

        public void Push(Type viewModelType, object parameter = null)
        {
            ThreadAssert.IsMain();

            // Runs before the lock check, so the selected app is updated even when the push itself
            // is dropped.
            TrySetSelectedApp(viewModelType);

            if (_navigationState.IsLocked)
            {
                return;
            }

            PushInternal(viewModelType, parameter);
        }

        public void SetBackStack(IBackStackConfiguration backStackConfiguration)
        {
            if (_navigationState.IsLocked)
            {
                return;
            }

            // Validation runs after the lock check, so a locked state skips both validation and
            // logging.
            ValidateRoot(backStackConfiguration);

            _logger.Info("SetBackStack: " + backStackConfiguration.ToLogString());

            SetBackStackInternal(backStackConfiguration);
        }

        protected abstract void CloseInternal(INavigatableViewModel viewModel);

        public void Close(INavigatableViewModel fullScreenViewModel)
        {
            if (_navigationState.IsLocked)
            {
                return;
            }
            
            CloseInternal(fullScreenViewModel);
        }

        public event Action BeforeNavigate;

        public void RaiseBeforeNavigate()
        {
            BeforeNavigate.Raise();
        }

        private void TrySetSelectedApp(Type viewModelType)
        {
            // ToAppKind yields null for types that map to no app kind, and then the selected app
            // stays unchanged.
            var appKind = viewModelType.ToAppKind();
            
            if (appKind != null)
            {
                _currentAppService.SelectedApp = appKind.Value;
            }
        }

        private void ValidateRoot(IBackStackConfiguration backStackConfiguration)
        {
            // Only checked in builds that show test tools and have no bottom menu; an empty stack
            // is not validated.
            if (_buildConfiguration.ShowTestTools == false
                || _buildConfiguration.IsBottomMenuEnabled
                || backStackConfiguration.BackStack.Count == 0)
            {
                return;
            }

            var rootType = backStackConfiguration.BackStack.First().ViewModelType;

            // The first item is the root; TradeAppViewModel or any IAuthenticationViewModelBase
            // type is accepted there.
            if (rootType == typeof(TradeAppViewModel) || typeof(IAuthenticationViewModelBase).IsAssignableFrom(rootType))
            {
                return;
            }

            var lastBackStackItem = backStackConfiguration.BackStack.Last();
            // A stack whose last, top-most item is a FundsManagementViewModel type is also
            // accepted, whatever its root.
            if (lastBackStackItem != null && lastBackStackItem.ViewModelType.IsAssignableTo<FundsManagementViewModel>())
            {
                return;
            }
            
            // Lists the stack from top to root with the original indexes; for a stack [A, B] the
            // message reads "BackStack state:", then "B - index: 1", then "A - index: 0".
            var exception = new NotSupportedException(
                string.Join(
                    Environment.NewLine,
                    new[] { "BackStack state:" }.Concat(
                        backStackConfiguration
                            .BackStack
                            .Select((item, i) => $"{item.ViewModelType} - index: {i}")
                            .Reverse())));

            // The exception is not thrown here; it is handed with the message to
            // DevFailStaticService.FailIfNeeded, and what that call does decides whether
            // SetBackStack goes on.
            DevFailStaticService.FailIfNeeded(
                $"{rootType.Name} is in the root of back stack. When BottomMenu is disabled, only TradeAppViewModel or auth view models may be in root of back stack. Use MultiAppBackStackService to avoid this error.",
                exception);
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigationServiceBase));
    }
}
