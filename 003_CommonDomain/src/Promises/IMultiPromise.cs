namespace Common.Domain.Promises
{
    /// <summary>
    /// A promise over several promises that completes after all of them.
    /// </summary>
    public interface IMultiPromise<TResult> : IPromise<MultiPromiseResult<TResult>> where TResult : PromiseResult
    {
    }
}
