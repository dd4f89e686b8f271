using Common.Domain.Trading.Commands;
using Common.Domain.Promises;
using Common.Domain.Trading;

namespace Common.Domain.Trading
{
    public static class TradeCommandExtensions
    {
        /// <summary>
        /// A command still in progress completes the promise when Done or Error fires later. Any
        /// other state completes it at once from IsSuccess.
        /// </summary>
        public static IPromise<PromiseResult> ToAsyncAction(this ITradeCommand command)
        {
            var promise = new Promise<PromiseResult>();
            if (command.State == TradeCommandState.InProgress)
            {
                var tradeCommandSubscription = new TradeCommandSubscription(command, promise);
                command.Done += tradeCommandSubscription.Done;
                command.Error += tradeCommandSubscription.Error;
            }
            else
            {
                // IsSuccess throws for states it does not list, so a state added without a case
                // here makes this throw.
                var result = command.State.IsSuccess() ? PromiseResult.Success : PromiseResult.Failure;
                promise.RaiseCompleted(result);
            }

            return promise;
        }
    }
}
