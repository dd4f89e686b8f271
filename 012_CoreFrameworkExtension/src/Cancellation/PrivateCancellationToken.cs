/*
 * Owns a CancellationTokenSource and a paired public token, so the creating thread can cancel both
 * while other code only observes through PublicToken or SystemThreadingToken. Both cancel methods
 * pass the creating thread's id to ThreadAssert.AlwaysThreadIs. Cancel marks the token canceled,
 * then cancels and disposes the source, which runs callbacks registered on the system token, and
 * then raises the public token's Canceled event. A second Cancel reports a failure through
 * DevFailStaticService, whereas TryCancel does nothing once the token is canceled.
 */
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading.Asserts;

namespace Core.Framework.Extension.Cancellation
{
    [Export(InstanceKind.PerDependency, typeof(IPrivateCancellationToken))]
    public class PrivateCancellationToken : IPrivateCancellationToken
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PrivateCancellationToken));

        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly PublicCancellationTokenImplementation _publicToken;
        private readonly int _threadId;

        public PrivateCancellationToken()
        {
            // The id of the constructing thread becomes the owner for both this token and its
            // public counterpart.
            _threadId = Thread.CurrentThread.ManagedThreadId;

            _cancellationTokenSource = new CancellationTokenSource();
            SystemThreadingToken = _cancellationTokenSource.Token;
            _publicToken = new PublicCancellationTokenImplementation(_threadId, SystemThreadingToken);
        }

        public IPublicCancellationToken PublicToken => _publicToken;
        public CancellationToken SystemThreadingToken { get; }
        public bool IsCanceled { get; private set; }

        public void TryCancel()
        {
            AssertThread();

            if (IsCanceled == false)
            {
                Cancel();
            }
        }

        public void Cancel()
        {
            AssertThread();

            if (IsCanceled)
            {
                DevFailStaticService.FailIfNeeded("CancellationToken is already disposed");
                return;
            }

            // IsCanceled is set before any callback runs, so a callback that calls TryCancel again
            // finds the token already canceled and returns.
            IsCanceled = true;
            _cancellationTokenSource.CancelAndDispose();
            _publicToken.Cancel();
        }

        private void AssertThread()
        {
            ThreadAssert.AlwaysThreadIs(_threadId);
        }
    }
}
