/*
 * Exported single factory that wraps each given promise sender in a new
 * RequestAsTaskSenderAdapter.
 */
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;

namespace Common.Domain.Connection.Tasks
{
    [Export(InstanceKind.Single, typeof(IRequestAsTaskSenderAdapterFactory))]
    public class RequestAsTaskSenderAdapterFactory : IRequestAsTaskSenderAdapterFactory
    {
        public IRequestAsTaskSender Create(IRequestAsPromiseSender requestAsPromiseSender)
        {
            return new RequestAsTaskSenderAdapter(requestAsPromiseSender);
        }
    }
}
