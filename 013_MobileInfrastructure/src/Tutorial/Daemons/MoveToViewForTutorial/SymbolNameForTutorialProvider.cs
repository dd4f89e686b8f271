/*
 * Chooses the symbol name that tutorial navigation opens the symbol overview with, based on the
 * current step. Steps from the trade up to the congratulations use the symbol persisted for the
 * position, and symbol-overview steps before the trade use the symbol from configuration. A
 * missing value reports an unexpected state that moves the tutorial to finished and failed, yet
 * null is still returned; steps in neither range also give null.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    [Export(InstanceKind.Single, typeof(ISymbolNameForTutorialProvider))]
    public class SymbolNameForTutorialProvider : ISymbolNameForTutorialProvider
    {
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly ISymbolForTutorialFromConfigurationProvider _symbolForTutorialFromConfigurationProvider;
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;

        public SymbolNameForTutorialProvider(ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ITutorialPersistenceService tutorialPersistenceService,
            ISymbolForTutorialFromConfigurationProvider symbolForTutorialFromConfigurationProvider,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource)
        {
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _tutorialPersistenceService = tutorialPersistenceService;
            _symbolForTutorialFromConfigurationProvider = symbolForTutorialFromConfigurationProvider;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
        }

        public async Task<string?> Get(IPublicCancellationToken publicCancellationToken)
        {            
            //When tradeAppViewModel creates a new symbolOverview screen with specified symbol
            //the symbol overview in the attached tabbed view 
            //triggers symbol changing to the symbol that is selected on the watch list tab
            //so, it is necessary to recreate correct symbol for a tutorial

            var isNotNull = _tutorialCurrentStepValueSource.Value?.TutorialStep;
            // Stays null for steps outside both ranges, which leaves the caller's parameters
            // without a symbol.
            string? symbolName = null;

            if (isNotNull.IsStepAfterTradeAndTillCongratulations())
            {
                symbolName = _tutorialPersistenceService.SelectedSymbolForPosition;

                if (symbolName is null)
                {
                    // The failure is reported but execution continues, so null is returned in this
                    // case.
                    _tutorialUnexpectedStateService.MoveToFinishedAndFail("SelectedSymbolForPosition is null");
                }
            }

            // Checked independently of the first range; a step matching both would end with the
            // configured name.
            if (isNotNull.IsSymbolOverviewStepBeforeTrade())
            {
                var symbolForTutorial = await _symbolForTutorialFromConfigurationProvider.Get(publicCancellationToken);

                if (symbolForTutorial is null)
                {
                    _tutorialUnexpectedStateService.MoveToFinishedAndFail("symbolForTutorial is null");
                }

                // Null-conditional, so a missing configured symbol yields null after the failure
                // report.
                symbolName = symbolForTutorial?.Name;
            }

            return symbolName;
        }

    }
}
