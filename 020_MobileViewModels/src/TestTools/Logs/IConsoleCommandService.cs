/*
 * Takes console text to execute and returns nothing, so callers get no result.
 */
namespace Mobile.ViewModels.TestTools.Logs
{
    public interface IConsoleCommandService
    {
        void TryToExecute(string text);
    }
}
