/*
 * Caps concurrent trade commands at 100: a command may start only while fewer are running, and
 * TradingCommandService queues the rest.
 */
using Core.Container.Attributes;

namespace Common.Domain.Trading
{
    [Export(InstanceKind.Single, typeof(ICommandExecutionStrategy))]
    public class PostponeCommandStrategy : ICommandExecutionStrategy
    {
        private const int AmountOfSimultaneouslyExecutingCommands = 100;

        public bool CanExecuteCommand(int count)
        {
            return count < AmountOfSimultaneouslyExecutingCommands;
        }
    }
}
