/*
 * A promise that also exposes Begin, which returns an IPromise of the same result type.
 */
namespace Common.Domain.Promises
{
    public interface IExecutablePromise<out TResult> : IPromise<TResult>
        where TResult : PromiseResult
    {
        IPromise<TResult> Begin();
    }
}
