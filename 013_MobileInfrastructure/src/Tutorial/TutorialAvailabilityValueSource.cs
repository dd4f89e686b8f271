/*
 * Tells whether the tutorial is still available. It is false when there is no current step or the
 * step is finished or not-now, and true for any other step. The current-step source is wrapped as
 * an eager source on the main thread, and each of its invalidations invalidates this value in
 * turn.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(ITutorialAvailabilityValueSource))]
    public class TutorialAvailabilityValueSource : ValueSource<bool>, ITutorialAvailabilityValueSource
    {
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
        public TutorialAvailabilityValueSource(ITutorialCurrentStepValueSource tutorialCurrentStepValueSource) : base(ThreadKind.Main)
        {
            // Construction must happen on the main thread, where both the eager wrapper and this
            // source run.
            ThreadAssert.IsMain();
            // The eager wrapper is created here, so this class owns it and disposes it in Dispose.
            // The injected source itself is not disposed.
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager(ThreadKind.Main);
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
        }

        protected override bool CalculateValue()
        {
            var tutorialStep = _tutorialCurrentStepValueSource.Value;
            if (tutorialStep == null || tutorialStep is IFinishedTutorialState || tutorialStep is INotNowTutorialState)
            {
                return false;
            }

            return true;
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            Invalidate();
        }

        public void Dispose()
        {
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Dispose();
        }
    }
}
