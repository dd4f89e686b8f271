/*
 * Bridges a trade command's events to a promise: the first Done completes it with Success, and the
 * first Error with Failure. Both handlers unsubscribe before completing, so later events from the
 * command no longer reach the promise.
 */
using Common.Domain.Trading;
using Common.Domain.Promises;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
	internal class TradeCommandSubscription
	{
		private readonly ITradeCommand _command;

		private readonly Promise<PromiseResult> _promise;

		public TradeCommandSubscription(ITradeCommand command, Promise<PromiseResult> promise)
		{
			_command = command;
			_promise = promise;
		}

		public void Done(ITradeCommand tradeCommand)
		{
			Unsubscribe();
			_promise.RaiseCompleted(PromiseResult.Success);
		}

		public void Error(ITradeCommand tradeCommand, OrderErrorEventArgs eventArgs)
		{
			Unsubscribe();
			_promise.RaiseCompleted(PromiseResult.Failure);
		}

		private void Unsubscribe()
		{
			_command.Done -= Done;
			_command.Error -= Error;
		}
	}
}
