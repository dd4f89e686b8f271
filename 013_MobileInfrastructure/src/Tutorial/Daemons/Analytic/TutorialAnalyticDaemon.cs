/*
 * Turns tutorial progress into analytics events from two sources: state machine transitions drive
 * the finished, postponed, step-passed and started events, and invalidation of the current-step
 * value drives the shown event. The shown event is guarded by the TutorialShownEventSent flag in
 * the persistence service, which is set after sending and cleared when the tutorial enters the
 * not-now state, so it can be sent again later. The started and shown events await the
 * live-account and KYC label providers with a private token that Dispose cancels after removing
 * both handlers.
 */
using System;
using Common.Domain.Analytic;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Analytic.Events.Tutorial;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    [Export(InstanceKind.Single, typeof(ITutorialAnalyticDaemon))]
    public class TutorialAnalyticDaemon : ITutorialAnalyticDaemon, IDisposable
    {
        private readonly IAnalyticService _analyticService;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly ITutorialStateMachine _tutorialStateMachine;
        private readonly IKycStatusAnalyticStringProvider _kycStatusAnalyticStringProvider;
        private readonly ILiveAccountAnalyticStringProvider _liveAccountAnalyticStringProvider;
        /// <summary>
        /// Eager wrapper created in the constructor and owned by this daemon; Dispose releases it.
        /// </summary>
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
        /// <summary>
        /// Its public token goes to every label provider call, so that Dispose can cancel pending
        /// provider waits.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public TutorialAnalyticDaemon(IAnalyticService analyticService, ITutorialCurrentStepValueSource tutorialCurrentStepValueSource, ITutorialPersistenceService tutorialPersistenceService, ITutorialStateMachine tutorialStateMachine, IKycStatusAnalyticStringProvider kycStatusAnalyticStringProvider, ILiveAccountAnalyticStringProvider liveAccountAnalyticStringProvider, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _analyticService = analyticService;
            _tutorialPersistenceService = tutorialPersistenceService;
            _tutorialStateMachine = tutorialStateMachine;
            _kycStatusAnalyticStringProvider = kycStatusAnalyticStringProvider;
            _liveAccountAnalyticStringProvider = liveAccountAnalyticStringProvider;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();

            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialStateMachine.StateChanged += OnTutorialStateChanged;

            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        /// <summary>
        /// Declared async void, so the state machine does not wait for the label lookups; the
        /// started event is tracked only after both lookups return.
        /// </summary>
        private async void OnTutorialStateChanged(ITutorialState previousState, ITutorialState newState)
        {
            switch (newState)
            {
                // A finished state without a recorded trade result tracks nothing here, though it
                // may still get a step-passed event below.
                case IFinishedTutorialState when _tutorialPersistenceService.TradeResult is not null:
                    _analyticService.Track(new TutorialFinishedEvent(_tutorialPersistenceService.TradeResult,
                        _tutorialPersistenceService.CountOfSteps));
                    break;
                case INotNowTutorialState:
                    // Clearing the flag lets the next appearance of the start state send the shown
                    // event again.
                    _tutorialPersistenceService.TutorialShownEventSent = false;
                    break;
                case IEnjoyTradingExperienceTutorialState:
                    _analyticService.Track(new TutorialPostponedEvent());
                    break;
            }

            // Every state with an Id counts as a passed step except the start state and the
            // enjoy-trading state, which tracks only the postponed event.
            if (newState.Id is not null && newState is not IStartTutorialState &&
                newState is not IEnjoyTradingExperienceTutorialState)
            {
                _analyticService.Track(new TutorialStepPassedEvent(newState.Id, _tutorialPersistenceService.ProgressBarValue));
            }
            
            // Leaving the start state for anything other than the enjoy-trading state counts as
            // the tutorial starting.
            if (previousState is IStartTutorialState && newState is not IEnjoyTradingExperienceTutorialState)
            {
                var liveAccount = await _liveAccountAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);
                var kycStatus = await _kycStatusAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);

                _analyticService.Track(new TutorialStartedEvent(kycStatus, liveAccount));
            }
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            var valueSource = _tutorialCurrentStepValueSource.Value;

            // Only the start state triggers the shown event, and only while the flag is clear.
            if (valueSource is not IStartTutorialState || _tutorialPersistenceService.TutorialShownEventSent)
            {
                return;
            }

            SendTutorialShownEvent();
        }

        private async void SendTutorialShownEvent()
        {
            var liveAccount = await _liveAccountAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);
            var kycStatus = await _kycStatusAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);

            _analyticService.Track(new TutorialShownEvent(_tutorialPersistenceService.ShownFrom, kycStatus, liveAccount));
            _tutorialPersistenceService.TutorialShownEventSent = true;
        }

        /// <summary>
        /// Handlers are removed before the token is cancelled and the wrapper disposed, so no new
        /// events start work once teardown begins.
        /// </summary>
        public void Dispose()
        {
            _tutorialStateMachine.StateChanged -= OnTutorialStateChanged;
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _privateCancellationToken.Cancel();
            _tutorialCurrentStepValueSource.Dispose();
        }
    }
}
