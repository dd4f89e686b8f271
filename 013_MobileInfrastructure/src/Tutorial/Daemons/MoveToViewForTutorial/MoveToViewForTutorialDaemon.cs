/*
 * Keeps the visible screen in line with the current tutorial step. Changes of the step, the top
 * view model type or the current tab all lead to MoveIfNeeded, which looks up the screen the step
 * belongs on. If neither that screen nor the step's expected next screen is showing, it first lets
 * the tab-change service switch tabs and otherwise rebuilds the trade app back stack. The
 * _transferTo field holds the target of a back-stack navigation in progress; while it is set,
 * further moves are skipped until the target screen appears or the step changes.
 */
using System;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    [Export(InstanceKind.Single, typeof(IMoveToViewForTutorialDaemon))]
    public class MoveToViewForTutorialDaemon : IMoveToViewForTutorialDaemon, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MoveToViewForTutorialDaemon));
        private readonly ITopViewModelService _topViewModelService;
        private readonly ICurrentTabViewModelService _currentTabViewModelService;
        private readonly INavigationService _navigationService;
        private readonly IViewModelParametersForTutorialProvider _viewModelParametersForTutorialProvider;
        private readonly IChangeTabForTutorialService _changeTabForTutorialService;
        private readonly ITutorialStateParametersProvider _tutorialStateParametersProvider;
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
        /// <summary>
        /// Null when no navigation is pending; set only in SetBackStackForTutorial.
        /// </summary>
        private ITopViewModelAndCurrentTabViewModel? _transferTo;

        public MoveToViewForTutorialDaemon(ITopViewModelService topViewModelService,
            ICurrentTabViewModelService currentTabViewModelService,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            INavigationService navigationService,
            IViewModelParametersForTutorialProvider viewModelParametersForTutorialProvider,
            IChangeTabForTutorialService changeTabForTutorialService,
            ITutorialStateParametersProvider tutorialStateParametersProvider)
        {
            _topViewModelService = topViewModelService;
            _currentTabViewModelService = currentTabViewModelService;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();
            _navigationService = navigationService;
            _viewModelParametersForTutorialProvider = viewModelParametersForTutorialProvider;
            _changeTabForTutorialService = changeTabForTutorialService;
            _tutorialStateParametersProvider = tutorialStateParametersProvider;

            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
            _topViewModelService.ViewModelTypeChanged += OnViewModelTypeChanged;
            _currentTabViewModelService.Invalidated += OnCurrentTabViewModelInvalidated;
        }

        private void OnCurrentTabViewModelInvalidated()
        {
            // A target with a tab type counts as reached once the current tab has that exact type;
            // the top type is not checked here.
            if (_transferTo?.CurrentTabViewModelType is not null &&
                _currentTabViewModelService.CurrentTabViewModel?.GetType() == _transferTo.CurrentTabViewModelType)
            {
                _transferTo = null;
            }

            MoveIfNeeded();
        }

        private void OnViewModelTypeChanged()
        {
            // A target without a tab type, such as the activate-account screen, counts as reached
            // when the top view model type matches.
            if (_transferTo is not null &&
                _transferTo.CurrentTabViewModelType is null &&
                _topViewModelService.ViewModelType == _transferTo.TopViewModelType)
            {
                _transferTo = null;
            }

            MoveIfNeeded();
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            // A new step discards any pending target so it cannot block navigation for that step.
            _transferTo = null;
            MoveIfNeeded();
        }

        private async void MoveIfNeeded()
        {
            var isNotNull = _tutorialCurrentStepValueSource.Value?.TutorialStep;

            if (_transferTo is not null)
            {
                return;
            }

            // Nothing moves when there is no current step or no top view model yet.
            if (isNotNull is not { } tutorialStep || _topViewModelService.ViewModelType is null)
            {
                return;
            }

            // Authentication screens and modals are left alone, so MoveIfNeeded does not navigate
            // over them.
            if (_topViewModelService.ViewModelInstance is IAuthenticationViewModelBase)
            {
                return;
            }

            if (_topViewModelService.ViewModelTypeIs<IModal>())
            {
                return;
            }

            var current = _tutorialStateParametersProvider.Get(tutorialStep);

            if (current is null)
            {
                return;
            }

            // If the user is on the step's screen, or already on the expected next screen, the
            // move is skipped; e.g. at OpenPosition with the positions tab showing, the user is
            // not sent back to the main tab.
            var isScreenAlreadyShown = IsScreenShown(current.Current);

            if (isScreenAlreadyShown)
            {
                return;
            }

            var expectedTopViewModelAndCurrentTabViewModel = current.ExpectedNext;

            if (expectedTopViewModelAndCurrentTabViewModel is not null)
            {
                var isExpectedScreenAlreadyShown = IsScreenShown(expectedTopViewModelAndCurrentTabViewModel);

                if (isExpectedScreenAlreadyShown)
                {
                    return;
                }
            }

            // When the tab service reports that it handled the change, the back stack is left
            // untouched and no pending target is recorded.
            var wasTransferNeeded = await _changeTabForTutorialService.ChangeTabIfNeeded(current.Current);

            if (wasTransferNeeded)
            {
                return;
            }

            SetBackStackForTutorial(current.Current);
        }

        /// <summary>
        /// The target is recorded only after the parameters are awaited, then a trade app back
        /// stack topped by the target type is set.
        /// </summary>
        private async void SetBackStackForTutorial(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel)
        {
            var parameters = await _viewModelParametersForTutorialProvider.Get(topViewModelAndCurrentTabViewModel);
            var viewModelType = topViewModelAndCurrentTabViewModel.TopViewModelType;

            _logger.Info($"Navigate to {viewModelType} for tutorial. Parameters: {parameters}");
            _transferTo = topViewModelAndCurrentTabViewModel;

            _navigationService.SetBackStack(BackStackConfigurationFactory.TradeApp.Create(viewModelType, parameters));
        }

        /// <summary>
        /// The top type must match exactly; the tab then counts as matching when no tab is
        /// expected, the current tab is unknown, or the types are equal, e.g. an expected trade app
        /// with watchlist tab and no current tab gives true.
        /// </summary>
        private bool IsScreenShown(ITopViewModelAndCurrentTabViewModel expectedTopViewModelAndCurrentTabViewModel)
        {
            var expectedTopViewModel = expectedTopViewModelAndCurrentTabViewModel.TopViewModelType;
            var expectedCurrentTabViewModel = expectedTopViewModelAndCurrentTabViewModel.CurrentTabViewModelType;
            var actualCurrentTabViewModel = _currentTabViewModelService?.CurrentTabViewModel?.GetType();

            if (_topViewModelService.ViewModelType != expectedTopViewModel)
            {
                return false;
            }

            return expectedCurrentTabViewModel is null ||
                   actualCurrentTabViewModel is null ||
                   actualCurrentTabViewModel == expectedCurrentTabViewModel;
        }

        public void Dispose()
        {
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _topViewModelService.ViewModelTypeChanged -= OnViewModelTypeChanged;
            _currentTabViewModelService.Invalidated -= OnCurrentTabViewModelInvalidated;
            _tutorialCurrentStepValueSource.Dispose();
        }
    }
}
