/*
 * Produces CancellationTokenSource instances through an injectable factory.
 */
using System.Threading;

namespace Common.Domain.Promises
{
    public interface ICancellationTokenSourceFactory
    {
        CancellationTokenSource Create();
    }
}
