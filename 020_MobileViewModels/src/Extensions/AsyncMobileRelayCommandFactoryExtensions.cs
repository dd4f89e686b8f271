using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Extensions
{
    public static class AsyncMobileRelayCommandFactoryExtensions
    {
        /// <summary>
        /// Wraps the action so that calls made while a previous run is still in progress return at
        /// once without running it.
        /// </summary>
        private static Func<Task> AsSingularAction(this Func<Task> action)
        {
            var isExecuting = false;
            return async () =>
            {
                if (isExecuting)
                {
                    return;
                }

                // The flag is not synchronised; the guard relies on calls arriving on one thread.
                isExecuting = true;
                try
                {
                    await action();
                }
                finally
                {
                    // Cleared even when the action throws, so a failed run does not block later
                    // ones.
                    isExecuting = false;
                }
            };
        }

        /// <summary>
        /// Create command that is safe for overusing.
        /// Second and next attempts to execute the command do nothing until first successful execution is complete.
        /// </summary>
        public static IMobileCommand CreateSingularCommand(
            this IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            Func<Task> executeAction)
        {
            return asyncMobileRelayCommandFactory.Create(executeAction.AsSingularAction());
        }
    }
}
