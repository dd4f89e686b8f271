using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    [Export(InstanceKind.Single, typeof (IPromiseFactory))]
    public class PromiseFactory : IPromiseFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PromiseFactory()
        { }

        /// <summary>
        /// <see cref="IPromiseFactory.Create{TResult}()"/>
        /// Using the basic library cancelation token.
        /// </summary>
        public Promise<TResult> Create<TResult>(CancellationToken cancellationToken) where TResult : PromiseResult
        {
            // Creates a promise tied to a standard CancellationToken.
            return new Promise<TResult>(cancellationToken);
        }

        /// <summary>
        /// <see cref="IPromiseFactory.Create{TResult}()"/>
        /// IPublicCancellationToken contains a special method for unsubscribing as well.
        /// </summary>
        public Promise<TResult> Create<TResult>(IPublicCancellationToken cancellationToken) where TResult : PromiseResult
        {
            // Creates a promise tied to the framework's public cancellation token.
            return new Promise<TResult>(cancellationToken);
        }
    }

}
