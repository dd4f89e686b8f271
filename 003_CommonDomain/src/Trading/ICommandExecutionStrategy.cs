/*
 * Decides from a count whether a command may run.
 */
namespace Common.Domain.Trading
{
    public interface ICommandExecutionStrategy
    {
        bool CanExecuteCommand(int count);
    }
}
