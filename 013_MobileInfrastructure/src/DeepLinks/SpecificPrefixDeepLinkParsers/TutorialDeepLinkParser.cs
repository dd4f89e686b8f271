/*
 * Sends every tutorial link to the trade app's Watchlists tab. When the tutorial state machine is
 * in an INotNowTutorialState, it first restarts the tutorial at the ListOfSymbols step. The state
 * machine is resolved lazily on the first parse, and this side effect happens before the
 * navigation configuration is built.
 */
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class TutorialDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        /// <summary>
        /// Lazy, so building the parser in the factory does not create the state machine.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public TutorialDeepLinkParser(Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
                                      ITutorialPersistenceService tutorialPersistenceService)
        {
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tutorialPersistenceService = tutorialPersistenceService;
        }

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, IPublicCancellationToken cancellationToken)
        {
            MoveToTutorialStartStateIfNeeded();

            var parameters = new TradeAppViewModelParameters { DesiredTabKind = TradeTabs.Watchlists };
            return Task.FromResult(BackStackConfigurationFactory.TradeApp.Create(parameters));
        }

        private void MoveToTutorialStartStateIfNeeded()
        {
            var stateMachine = _tutorialStateMachineLazy.Value;
            var state = stateMachine.State;
            // Only INotNowTutorialState triggers a move; any other state leaves the tutorial as it
            // is.
            switch (state)
            {
                case INotNowTutorialState _:
                {
                    // ShownFrom is set before MoveTo, so it is already recorded when the
                    // transition runs.
                    _tutorialPersistenceService.ShownFrom = "deeplink";
                    stateMachine.MoveTo(Domain.Tutorial.TutorialStep.ListOfSymbols);
                    break;
                }
            }
        }
    }
}
