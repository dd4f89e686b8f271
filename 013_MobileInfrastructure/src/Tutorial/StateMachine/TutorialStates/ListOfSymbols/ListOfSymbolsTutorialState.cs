/*
 * Tutorial step that shows the list of symbols and then waits until the tutorial symbol is first
 * in the watchlist. It supplies fixed localized text, an animation, a button, and an absolute
 * progress increase of 3. MoveToNextStep creates a fresh waiting service and awaits its result. It
 * goes to CloserLookAtSymbol when the result is true. Otherwise it logs an error and skips ahead
 * to PlacingOrder. The waiting service is disposed on both paths, which ends its watchlist
 * subscriptions.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Persistence;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols
{
    [Export(InstanceKind.PerDependency, typeof(IListOfSymbolsTutorialState))]
    public class ListOfSymbolsTutorialState : TutorialStateBase, IListOfSymbolsTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;
        private readonly IFactory<IWaitingForFirstSymbolService> _waitingForFirstSymbolServiceFactory;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ListOfSymbolsTutorialState");

        public ListOfSymbolsTutorialState(
            ITutorialStateFactory tutorialStateFactory,
            IFactory<IWaitingForFirstSymbolService> waitingForFirstSymbolServiceFactory) : base(TutorialStep.ListOfSymbols)
        {
            _tutorialStateFactory = tutorialStateFactory;
            _waitingForFirstSymbolServiceFactory = waitingForFirstSymbolServiceFactory;
        }

        public override string Id => "3";
        public override bool HasButton => true;
        public override string AnimationFileName => "ListOfSymbols.json";

        public override int? AbsoluteProgressBarValueIncrease => 3;
        public override double? PercentProgressBarValueIncrease => null;

        /// <summary>
        /// The text does not depend on any state, so it is returned as an already completed task.
        /// </summary>
        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_ThisIsListOfAvailableSymbolsForYouToChooseFromAndTrade);
        }

        public async Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // The using block disposes the service after the await, on both return paths, which
            // removes its handlers from the watchlist repository.
            using (var waitingForFirstSymbolService = _waitingForFirstSymbolServiceFactory.Create())
            {
                // The wait has no timeout here, so this step stays pending until the service
                // completes its task.
                var firstSymbolWasChanged = await waitingForFirstSymbolService.Task.HandleCancellationForValueTypeResult();
                // Only a result equal to true moves on to CloserLookAtSymbol; any other result
                // from the helper skips ahead to PlacingOrder.
                if (firstSymbolWasChanged == true)
                {
                    return _tutorialStateFactory.Create(TutorialStep.CloserLookAtSymbol);
                }
                
                _logger.Error("Can not set symbol for tutorial as first item in watchlist");
                return _tutorialStateFactory.Create(TutorialStep.PlacingOrder);
            }
        }
    }
}
