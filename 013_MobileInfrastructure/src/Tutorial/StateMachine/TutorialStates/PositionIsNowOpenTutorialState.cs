/*
 * Tutorial step shown once a position is open; it waits for the positions tab to become current.
 * From construction it listens for changes of the current tab and starts an 8-second main-thread
 * timer. The first tick tears the timer down and opens the positions tab through the tutorial
 * service. Whenever the current tab view model is a symbol positions tab, the state machine moves
 * to NetProfitLossColumn. Dispose detaches both handlers and disposes any timer that has not yet
 * fired.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
	[Export(InstanceKind.PerDependency, typeof(IPositionIsNowOpenTutorialState))]
	public class PositionIsNowOpenTutorialState : TutorialStateBase, IPositionIsNowOpenTutorialState
	{
		private readonly ICurrentTabViewModelService _currentTabViewModelService;
		private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
		private readonly IOpenPositionTabForTutorialService _openPositionTabForTutorialService;
		/// <summary>
		/// This is null after the single tick, and Dispose relies on that to skip a timer that is
		/// already released.
		/// </summary>
		private IPowerConsumingMainThreadTimer _timer;

		public PositionIsNowOpenTutorialState
		(
			ICurrentTabViewModelService currentTabViewModelService,
			Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
			IPowerConsumingMainThreadTimerFactory timerFactory,
			IOpenPositionTabForTutorialService openPositionTabForTutorialService
		)
			: base(TutorialStep.PositionIsNowOpen)
		{
			_currentTabViewModelService = currentTabViewModelService;
			_tutorialStateMachineLazy = tutorialStateMachineLazy;
			_timerFactory = timerFactory;
			_openPositionTabForTutorialService = openPositionTabForTutorialService;
			_currentTabViewModelService.Invalidated += OnCurrentTabViewModelServiceInvalidated;
			StartTimer();
		}

		public override string Id => "8";

		public override string AnimationFileName => "PositionIsNowOpen.json";

		/// <summary>
		/// Adds 15 to the progress bar, and the percent increase is null.
		/// </summary>
		public override int? AbsoluteProgressBarValueIncrease => 15;
		public override double? PercentProgressBarValueIncrease => default;

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_GreatYourPositionIsNowOpenPleaseSwipeLeftToViewTheFullListOfYourOpenPositionsOrTapPositionsTab);
		}

		private void StartTimer()
		{
			_timer = _timerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
			_timer.Interval = TimeSpan.FromSeconds(8);
			_timer.Tick += OnTimerTick;
			_timer.Start();
		}

		private void OnTimerTick()
		{
			// The timer fires only once: it is unhooked, disposed and cleared before the tab
			// switch, so no further tick can start a second switch.
			_timer.Tick -= OnTimerTick;
			_timer.Dispose();
			_timer = null;
			_openPositionTabForTutorialService.MoveToPositionTab();
		}

		private void OnCurrentTabViewModelServiceInvalidated()
		{
			// The check is a type test. Any other tab, or a null view model, leaves the step
			// unchanged, and only this handler moves the state machine on.
			var symbolPositionsTabViewModel = _currentTabViewModelService.CurrentTabViewModel as ISymbolPositionsTabViewModel;
			var isPositionsTabViewCurrent = symbolPositionsTabViewModel != null;

			if (isPositionsTabViewCurrent)
			{
				_tutorialStateMachineLazy.Value.MoveTo(TutorialStep.NetProfitLossColumn);
			}
		}

		public override void Dispose()
		{
			// After the tick, _timer is null, so only a timer still pending needs its handler
			// removed.
			if (_timer != null)
			{
				_timer.Tick -= OnTimerTick;
			}

			_currentTabViewModelService.Invalidated -= OnCurrentTabViewModelServiceInvalidated;
			_timer?.Dispose();
			base.Dispose();
		}
	}
}
