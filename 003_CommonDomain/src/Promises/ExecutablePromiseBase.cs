/*
 * Base for promises whose subclasses implement the abstract Begin returning the promise to
 * observe. Both constructors pass their token to Promise; the parameterless one uses
 * CancellationToken.None, so that promise is never cancelled.
 */
using System.Threading;

namespace Common.Domain.Promises
{
    public abstract class ExecutablePromiseBase<TResult> : Promise<TResult>, IExecutablePromise<TResult>
        where TResult : PromiseResult
    {
        protected ExecutablePromiseBase() : this(CancellationToken.None)
        {
        }

        protected ExecutablePromiseBase(CancellationToken cancellationToken) : base(cancellationToken)
        {
        }

        public abstract IPromise<TResult> Begin();
    }
}
