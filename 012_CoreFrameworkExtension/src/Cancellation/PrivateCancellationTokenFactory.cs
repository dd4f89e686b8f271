/*
 * Hands out a new PrivateCancellationToken on each Create call, so each token is owned by
 * whichever thread called Create.
 */
using Core.Container.Attributes;

namespace Core.Framework.Extension.Cancellation
{
    [Export(InstanceKind.Single, typeof(IPrivateCancellationTokenFactory))]
    public class PrivateCancellationTokenFactory : IPrivateCancellationTokenFactory
    {
        public IPrivateCancellationToken Create()
        {
            return new PrivateCancellationToken();
        }
    }
}
