/*
 * Computes whether the bottom app menu may show on the current screen, and recalculates whenever
 * the top screen type, keyboard visibility or tutorial availability changes. BottomMenuViewModel
 * uses this value for its IsVisible. IsBottomMenuEnabled is read during each calculation but is
 * not subscribed to as a trigger.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.ValueSources
{
    [Export(InstanceKind.Single, typeof(IAppCollectionVisibleOnCurrentScreenValueSource))
    ]
    public class AppCollectionVisibleOnCurrentScreenValueSource : ValueSource<bool>,
        IAppCollectionVisibleOnCurrentScreenValueSource
    {
        private readonly Common.Domain.Application.Configuration.IBuildConfiguration _buildConfiguration;
        private readonly ISoftKeyboardIsVisibleValueSource _softKeyboardIsVisibleValueSource;
        private readonly Navigation.ITopViewModelService _topViewModelService;
        private readonly Domain.Tutorial.ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public AppCollectionVisibleOnCurrentScreenValueSource(
            Common.Domain.Application.Configuration.IBuildConfiguration buildConfiguration,
            ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource,
            Navigation.ITopViewModelService topViewModelService,
            Domain.Tutorial.ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _buildConfiguration = buildConfiguration;
            _softKeyboardIsVisibleValueSource = softKeyboardIsVisibleValueSource;
            _topViewModelService = topViewModelService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;

            // Only the top non-dialog screen type is watched, so opening a dialog over a screen
            // does not change the result.
            _topViewModelService.ViewModelTypeExceptDialogsChanged += Invalidate;
            _softKeyboardIsVisibleValueSource.Invalidated += Invalidate;
            _tutorialAvailabilityValueSource.Invalidated += Invalidate;
        }

        /// <summary>
        /// Worked cases: with the menu enabled, a root screen and a hidden keyboard, the result is
        /// true. A symbol overview while the tutorial is available gives false, a shown keyboard
        /// gives false on any screen, and no top screen gives false.
        /// </summary>
        protected override bool CalculateValue()
        {
            var viewModelType = _topViewModelService.ViewModelTypeExceptDialogs;

            if (viewModelType == null)
                return false;

            var isRoot = viewModelType.IsAssignableTo<IRootViewModel>();
            // A symbol overview counts only while the tutorial is unavailable; a root screen does
            // not depend on the tutorial.
            var isTradeAppOverView = typeof(ISymbolOverviewViewModel).IsAssignableFrom(viewModelType) &&
                                     !_tutorialAvailabilityValueSource.Value;

            return _buildConfiguration.IsBottomMenuEnabled &&
                   (isRoot || isTradeAppOverView) &&
                   !_softKeyboardIsVisibleValueSource.Value;
        }
    }
}
