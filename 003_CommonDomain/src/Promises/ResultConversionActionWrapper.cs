using System;
using System.Threading;

namespace Common.Domain.Promises
{
    /// <summary>
    /// Completes with the original result converted: by the success converter when it succeeded,
    /// otherwise by the error converter. Cancelled when the original is cancelled.
    /// </summary>
    public class ResultConversionActionWrapper<T1, T2> : Promise<T2>
        where T1 : PromiseResult
        where T2 : PromiseResult
    {
        public ResultConversionActionWrapper(IPromise<T1> originalPromise, Func<T1, T2> successResultConverter, Func<T1, T2> errorResultConverter)
            : this(originalPromise, successResultConverter, errorResultConverter, new CancellationTokenSource())
        {
        }

        private ResultConversionActionWrapper(IPromise<T1> originalPromise, Func<T1, T2> successResultConverter, Func<T1, T2> errorResultConverter,
            CancellationTokenSource cancellationTokenSource)
            : base(cancellationTokenSource.Token)
        {
            originalPromise.Cancelled += cancellationTokenSource.Cancel;
            originalPromise.OnCompleted(result =>
                RaiseCompleted(result.Succeed ? successResultConverter(result) : errorResultConverter(result)));
        }
    }
}
