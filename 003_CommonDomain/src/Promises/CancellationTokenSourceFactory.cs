/*
 * Hands out a new, independent CancellationTokenSource on every Create call, so callers obtain
 * sources through an injected factory instead of constructing them.
 */
using System.Threading;
using Core.Container.Attributes;

namespace Common.Domain.Promises
{
    [Export(InstanceKind.Single, typeof(ICancellationTokenSourceFactory))]
    public class CancellationTokenSourceFactory : ICancellationTokenSourceFactory
    {
        public CancellationTokenSource Create()
        {
            return new CancellationTokenSource();
        }
    }
}
