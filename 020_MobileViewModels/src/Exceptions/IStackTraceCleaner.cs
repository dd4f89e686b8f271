/*
 * Turns a raw exception stack trace into a cleared and cut string.
 */
namespace Mobile.ViewModels.Exceptions
{
    public interface IStackTraceCleaner
    {
        string ClearAndCut(string exceptionStackTrace);
    }
}
