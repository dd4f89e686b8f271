using System.Threading;

namespace Common.Domain.Promises
{
    /// <summary>
    /// A promise that no token can cancel: it ends only by completing.
    /// </summary>
    public class PromiseWithoutCancellationToken<TResult> : Promise<TResult> where TResult : PromiseResult
    {
        public PromiseWithoutCancellationToken() : base(CancellationToken.None)
        {
        }
    }
}
