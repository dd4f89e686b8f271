namespace Common.Domain.Promises
{
    public class TriplePromiseResult<TFirstPromiseResult, TSecondPromiseResult, TThirdPromiseResult> : PromiseResult
    {
        public TFirstPromiseResult FirstPromiseResult { get; }
        public TSecondPromiseResult SecondPromiseResult { get; }
        public TThirdPromiseResult ThirdPromiseResult { get; }

        /// <summary>
        /// Succeed is set by the caller and is not derived from the three inner results.
        /// </summary>
        public TriplePromiseResult(bool succeed, TFirstPromiseResult firstPromiseResult, TSecondPromiseResult secondPromiseResult,
            TThirdPromiseResult thirdPromiseResult) : base(succeed)
        {
            FirstPromiseResult = firstPromiseResult;
            SecondPromiseResult = secondPromiseResult;
            ThirdPromiseResult = thirdPromiseResult;
        }
    }
}
