/*
 * Keeps at most one live cancellation token: each request cancels the previously issued token and
 * hands out a fresh public one, so only the latest caller's work stays uncanceled.
 */
using Common.Domain.TestInstrumentation;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Cancellation
{
    [Export(InstanceKind.PerDependency, typeof(ISingularCancellationTokenProvider))]
    public class SingularCancellationTokenProvider : MemoryTrackingObject, ISingularCancellationTokenProvider
    {
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private IPrivateCancellationToken? _privateCancellationToken;

        public SingularCancellationTokenProvider(IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public IPublicCancellationToken CancelExistedAndCreateNew()
        {
            // This is null on the first call, when there is nothing to cancel yet.
            _privateCancellationToken?.TryCancel();

            _privateCancellationToken = _privateCancellationTokenFactory.Create();

            return _privateCancellationToken.PublicToken;
        }

        public void Dispose()
        {
            // Cancels the last token but keeps the reference, so later requests still work the
            // same way.
            _privateCancellationToken?.TryCancel();
        }
    }
}
