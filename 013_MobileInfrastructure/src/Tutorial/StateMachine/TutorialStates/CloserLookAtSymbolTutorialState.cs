/*
 * Advances the tutorial when the top view model changes to a symbol overview. The state listens to
 * the top view model service's change event from construction until Dispose and ignores all other
 * screens. It supplies the step's Id, animation file and localized text, and a fixed 15 points of
 * progress.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Navigation;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Application;
using Mobile.LocalizedStrings;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Step CloserLookAtSymbol. It waits for the user to open a symbol overview screen
    /// and then moves to PriceChangeChart.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ICloserLookAtSymbolTutorialState))]
    public class CloserLookAtSymbolTutorialState : TutorialStateBase, ICloserLookAtSymbolTutorialState
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        /// <summary>
        /// Subscribes in the constructor, so a screen change that happens before this state exists
        /// is not seen.
        /// </summary>
        public CloserLookAtSymbolTutorialState(
            ITopViewModelService topViewModelService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.CloserLookAtSymbol)
        {
            _topViewModelService = topViewModelService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;

            _topViewModelService.ViewModelTypeChanged += OnViewModelTypeChanged;
        }

        public override string Id => "4";
        
        public override string AnimationFileName => "CloserLookAtSymbol.json";

        /// <summary>
        /// A fixed 15 points. The percent increase is null, so only this value counts.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 15;

        public override double? PercentProgressBarValueIncrease => null;
        
        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_LetsTakeCloserLookAtOneOfThemPleaseTapOnTheHighlightedArea);
        }

        /// <summary>
        /// The event carries no data, so the handler reads ViewModelType from the service each time
        /// the event fires.
        /// </summary>
        private void OnViewModelTypeChanged()
        {
            // A null type means no top view model and is ignored. Any type assignable to
            // ISymbolOverviewViewModel counts, including derived ones.
            if (_topViewModelService.ViewModelType != null
                && _topViewModelService.ViewModelType.IsAssignableTo<ISymbolOverviewViewModel>())
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.PriceChangeChart);
            }
        }

        public override void Dispose()
        {
            // Detaching here stops a later screen change from moving the tutorial after this step
            // is gone.
            _topViewModelService.ViewModelTypeChanged -= OnViewModelTypeChanged;
            
            base.Dispose();
        }
    }
}
