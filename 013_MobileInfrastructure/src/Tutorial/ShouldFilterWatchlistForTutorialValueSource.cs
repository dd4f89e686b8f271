/*
 * Tells whether the watchlist should be reordered for the tutorial. It is true only while the
 * current tutorial step is a list-of-symbols or closer-look-at-symbol state. The value is
 * recalculated on the main thread whenever the current-step source is invalidated.
 * FilterWatchlistForTutorialService reads it to decide whether to put the tutorial symbol first.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IShouldFilterWatchlistForTutorialValueSource))]
    public class ShouldFilterWatchlistForTutorialValueSource : ValueSource<bool>, IShouldFilterWatchlistForTutorialValueSource
    {
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;
        public ShouldFilterWatchlistForTutorialValueSource(ITutorialCurrentStepValueSource tutorialCurrentStepValueSource) : base(ThreadKind.Main)
        {
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // A null step matches neither type test, so having no step gives false.
            return _tutorialCurrentStepValueSource.Value is IListOfSymbolsTutorialState || _tutorialCurrentStepValueSource.Value is ICloserLookAtSymbolTutorialState;
        }

        public void Dispose()
        {
            // Only the handler is detached; the injected step source is not disposed here.
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
        }
    }
}
