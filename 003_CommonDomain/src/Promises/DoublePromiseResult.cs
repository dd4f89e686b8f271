/*
 * Promise result that bundles two results under one success flag. The caller sets that flag; it is
 * not derived from the two inner results.
 */
namespace Common.Domain.Promises
{
    public class DoublePromiseResult<TFirstPromiseResult, TSecondPromiseResult> : PromiseResult
    {
        public TFirstPromiseResult FirstPromiseResult { get; }
        public TSecondPromiseResult SecondPromiseResult { get; }

        public DoublePromiseResult(bool succeed, TFirstPromiseResult firstPromiseResult, TSecondPromiseResult secondPromiseResult) : base(succeed)
        {
            FirstPromiseResult = firstPromiseResult;
            SecondPromiseResult = secondPromiseResult;
        }
    }
}
