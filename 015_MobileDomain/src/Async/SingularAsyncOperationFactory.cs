/*
 * Wraps a container-supplied IFactory so callers can build ISingularAsyncOperation instances from
 * either a token-only callback or a state-and-token callback.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Async
{
    /// <summary>
    /// One shared factory; each Create call yields a separate operation.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISingularAsyncOperationFactory))]
    public class SingularAsyncOperationFactory : ISingularAsyncOperationFactory
    {
        /// <summary>
        /// Accepts only the two-argument callback shape, so both Create overloads funnel into it.
        /// </summary>
        private readonly IFactory<Func<object, IPublicCancellationToken, Task>, ISingularAsyncOperation> _factory;

        public SingularAsyncOperationFactory(IFactory<Func<object, IPublicCancellationToken, Task>, ISingularAsyncOperation> factory)
        {
            _factory = factory;
        }

        public ISingularAsyncOperation Create(Func<IPublicCancellationToken, Task> asyncCallback)
        {
            // The lambda discards state, so a value passed to Start on this operation never
            // reaches asyncCallback.
            return _factory.Create((state, token) => asyncCallback(token));
        }

        public ISingularAsyncOperation Create(Func<object, IPublicCancellationToken, Task> asyncCallback)
        {
            return _factory.Create(asyncCallback);
        }
    }
}
