/*
 * Combined result of MultiPromise: the overall success flag plus one inner result per input
 * promise, in input order.
 */
namespace Common.Domain.Promises
{
    public class MultiPromiseResult<T> : PromiseResult
    {
        public MultiPromiseResult(bool succeed, T[] results) : base(succeed)
        {
            Results = results;
        }

        public T[] Results { get; }
    }
}
