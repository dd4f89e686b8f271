/*
 * Builds a task-based IRequestAsTaskSender from a given promise-based sender.
 */
namespace Common.Domain.Connection.Tasks
{
    public interface IRequestAsTaskSenderAdapterFactory
    {
        IRequestAsTaskSender Create(IRequestAsPromiseSender requestAsPromiseSender);
    }
}
