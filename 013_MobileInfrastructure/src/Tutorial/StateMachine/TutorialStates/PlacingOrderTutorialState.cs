/*
 * Tutorial step that waits for the user's first trade instead of offering a button. It listens to
 * every executed trade command from construction until Dispose. A successful result stores the
 * command's symbol in tutorial persistence and moves the state machine to PositionIsNowOpen. Any
 * other result ends the tutorial at Finished as a failure, with the result text in the message.
 */
using System;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
	[Export(InstanceKind.PerDependency, typeof(IPlacingOrderTutorialState))]
	public class PlacingOrderTutorialState : TutorialStateBase, IPlacingOrderTutorialState
	{
		private readonly ITutorialPersistenceService _tutorialPersistenceService;
		private readonly ITradingCommandService _tradingCommandService;
		/// <summary>
		/// The state machine is reached through Lazy, and its Value is first read inside the trade
		/// handler.
		/// </summary>
		private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
		private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

		public PlacingOrderTutorialState
		(
			ITutorialPersistenceService tutorialPersistenceService,
			ITradingCommandService tradingCommandService,
			Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
			ITutorialUnexpectedStateService tutorialUnexpectedStateService
		)
			: base(TutorialStep.PlacingOrder)
		{
			_tutorialPersistenceService = tutorialPersistenceService;
			_tradingCommandService = tradingCommandService;
			_tutorialStateMachineLazy = tutorialStateMachineLazy;
			_tutorialUnexpectedStateService = tutorialUnexpectedStateService;
			// Because the handler is attached in the constructor, commands executed before this
			// state exists are never seen. Dispose has to detach it so the service stops calling
			// into a replaced state.
			_tradingCommandService.CommandExecuted += OnTradingCommandServiceCommandExecuted;
		}

		private void OnTradingCommandServiceCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult tradeOperationResult)
		{
			if (tradeOperationResult == TradeOperationResult.Successful)
			{
				// The symbol is stored before MoveTo, so it is already persisted when the
				// transition runs.
				_tutorialPersistenceService.SelectedSymbolForPosition = tradeCommand.SymbolName;
				_tutorialStateMachineLazy.Value.MoveTo(TutorialStep.PositionIsNowOpen);
				return;
			}

			_tutorialUnexpectedStateService.MoveToFinishedAndFail($"Trade command returned error result {tradeOperationResult}");
		}

		public override int? AbsoluteProgressBarValueIncrease => 0;
		public override double? PercentProgressBarValueIncrease => default;

		public override void Dispose()
		{
			_tradingCommandService.CommandExecuted -= OnTradingCommandServiceCommandExecuted;
			base.Dispose();
		}
	}
}
