/*
 * One accessor returning the History object to whoever holds this interface.
 */
namespace dorlaTor.API.Internals
{
    public interface IHistoryController
    {
        History GetHistory();
    }
}
