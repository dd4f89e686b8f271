/*
 * Tutorial step that waits on the open position before moving on. The constructor creates a
 * private cancellation token and starts an async lookup of the position. If no position comes
 * back, this state starts no timer and makes no transition itself. Otherwise two one-shot timers
 * run in sequence, and both ticks reuse the position read at the start. Dispose detaches and
 * disposes whichever timer is still live and cancels the token given to the lookup.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Extensions;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Once a position exists, waits TutorialInitialTimer seconds and then checks profit. A
    /// positive net profit goes to LetsRealizeProfit. Otherwise it waits TutorialCommonTimer
    /// more seconds and goes to the step given by the position.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IWaitForProfitTutorialState))]
    public class WaitForProfitTutorialState : TutorialStateBase, IWaitForProfitTutorialState
    {
        private readonly IGetPositionOrMoveToFinishedStateService _getPositionOrMoveToFinishedStateService;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly IMobileTutorialConfiguration _mobileTutorialConfiguration;
        /// <summary>
        /// This timer is null until started and null again after its tick, which is how Dispose
        /// tells whether it is still live.
        /// </summary>
        private IPowerConsumingMainThreadTimer _initialTimer;
        private IPowerConsumingMainThreadTimer _commonTimer;
        /// <summary>
        /// Set before the initial timer starts, so both tick handlers read it without a null check.
        /// </summary>
        private IPosition _position;
        /// <summary>
        /// Created per state. Its public token is the one passed to the position lookup, and
        /// Dispose cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public WaitForProfitTutorialState(
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            IMobileTutorialConfiguration mobileTutorialConfiguration,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(TutorialStep.WaitForProfit)
        {
            _getPositionOrMoveToFinishedStateService = getPositionOrMoveToFinishedStateService;
            _timerFactory = timerFactory;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _mobileTutorialConfiguration = mobileTutorialConfiguration;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            
            // This call is async void, so construction finishes before the position is known, and
            // the timer starts later.
            StartInitialTimerIfPositionExists();
        }

        public override string Id => "12";
        
        /// <summary>
        /// HandleEvents is false here. Within this class, the step moves on only from the timer
        /// ticks.
        /// </summary>
        public override bool HandleEvents => false;
        
        public override string AnimationFileName => "WaitForProfit.json";

        public override int? AbsoluteProgressBarValueIncrease => 0;

        public override double? PercentProgressBarValueIncrease => default;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings
                .Tutorial_LetsWaitLittleBitForProfit);
        }

        private async void StartInitialTimerIfPositionExists()
        {
            _position = await _getPositionOrMoveToFinishedStateService.GetPositionOrMoveToFinishedState(_privateCancellationToken.PublicToken);
            
            if(_position is null)
            {
                return;
            }

            _initialTimer = _timerFactory.Create(ScheduleMode.DoNotWaitForHandlerCompletion);
            // The configuration value is in seconds; for example, 5 gives a five-second wait
            // before the profit check.
            _initialTimer.Interval = TimeSpan.FromSeconds(_mobileTutorialConfiguration.TutorialInitialTimer);
            _initialTimer.Tick += OnInitialTimerTick;
            _initialTimer.Start();
        }
        
        #region Event handlers

        private void OnInitialTimerTick()
        {
            // Unsubscribing and disposing on the first tick makes this timer run its logic only
            // once.
            _initialTimer.Tick -= OnInitialTimerTick;
            _initialTimer.Dispose();
            _initialTimer = null;
            
            decimal? netProfit = _position.Profits.NetProfit;
            
            // This is a lifted comparison: a null NetProfit compares false, so null, zero and
            // losses all fall through to the common timer. For example, 3.50 goes to
            // LetsRealizeProfit, while -1.20 or null starts the second wait.
            if (netProfit > default(decimal) && netProfit != default)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.LetsRealizeProfit);
                return;
            }
            
            CreateCommonTimerAndStart();
        }

        #endregion

        private void CreateCommonTimerAndStart()
        {
            _commonTimer = _timerFactory.Create(ScheduleMode.DoNotWaitForHandlerCompletion);
            _commonTimer.Interval = TimeSpan.FromSeconds(_mobileTutorialConfiguration.TutorialCommonTimer);
            _commonTimer.Tick += OnCommonTimerTick;
            _commonTimer.Start();
        }

        #region Event handlers

        private void OnCommonTimerTick()
        {
            _commonTimer.Tick -= OnCommonTimerTick;
            _commonTimer.Dispose();
            _commonTimer = null;

            // The next step comes from the position's GetAfterWaitingTutorialStep, read after the
            // second wait using the position captured at the start.
            _tutorialStateMachineLazy.Value.MoveTo(_position.GetAfterWaitingTutorialStep());
        }

        #endregion

        public override void Dispose()
        {
            // Only a timer that still exists is detached; each timer is null once its tick has
            // run.
            if (!(_initialTimer is null))
            {
                _initialTimer.Tick -= OnInitialTimerTick;
            }

            if(!(_commonTimer is null))
            {
                _commonTimer.Tick -= OnCommonTimerTick;
            }

            _initialTimer?.Dispose();
            _commonTimer?.Dispose();
            // Cancels the token given to the position lookup, so a lookup still running at
            // disposal is signalled.
            _privateCancellationToken.Cancel();

            base.Dispose();
        }
    }
}
