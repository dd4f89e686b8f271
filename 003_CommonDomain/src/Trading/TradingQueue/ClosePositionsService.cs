/*
 * Closes positions by creating one close command per parameter and posting each to the main thread
 * at low priority, where TradingCommandService runs it with notification. The async variant also
 * chains one promise step per command, in parameter order.
 */
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Promises;

namespace Common.Domain.Trading.TradingQueue
{
	[Export(InstanceKind.Single, typeof(IClosePositionsService))]
	public class ClosePositionsService : IClosePositionsService
	{
	    private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private readonly ITradeCommandFactory _tradeCommandFactory;

		private readonly ITradingCommandService _tradingCommandService;

		public ClosePositionsService(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
            IMainThreadDispatcher mainThreadDispatcher)
		{
			_tradeCommandFactory = tradeCommandFactory;
			_tradingCommandService = tradingCommandService;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

		/// <summary>
		/// Nothing is returned here, so outcomes arrive only through TradingCommandService's
		/// events.
		/// </summary>
		public void ClosePositions(ClosePositionParameter[] closePositionParameters)
		{
			foreach (var closePositionParameter in closePositionParameters)
			{
				IClosePositionCommand closePositionCommand = _tradeCommandFactory.ClosePositionCommand(closePositionParameter);
				ExecuteCommand(closePositionCommand);
			}
		}

		/// <summary>
		/// Each command's promise is chained in the order of the parameters. A command that is
		/// still in progress when ToAsyncAction runs is awaited through its events; otherwise its
		/// current state settles the step.
		/// </summary>
		public IPromise<PromiseResult> ClosePositionsAsync(ClosePositionParameter[] parameters)
		{
			// Starting from a completed success gives the first step something to chain onto, and
			// with no parameters this seed is what the caller receives.
			IPromise<PromiseResult> promise = Promise.WithResult(PromiseResult.Success);
			
			foreach (var closePositionParameter in parameters)
			{
				// Declared inside the loop, so each continuation captures its own command.
				var closePositionCommand = _tradeCommandFactory.ClosePositionCommand(closePositionParameter);
				promise = promise.ContinueWith(_ => closePositionCommand.ToAsyncAction());
				
				// Dispatch does not wait on the chain: every command is posted in this loop,
				// regardless of how earlier steps end.
				ExecuteCommand(closePositionCommand);
			}

			return promise;
		}

		private void ExecuteCommand(ITradeCommand closePositionCommand)
		{
			_mainThreadDispatcher.ExecuteAsync(() =>
			{
				_tradingCommandService.ExecuteCommandWithNotification(closePositionCommand);
			}, DispatcherPriority.Low, PublicCancellationToken.None);
		}
	}
}
