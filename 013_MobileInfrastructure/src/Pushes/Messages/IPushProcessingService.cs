/*
 * Queues incoming push data and begins processing it when StartProcessing receives the main
 * component container.
 */
using Core.Container;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushProcessingService
    {
        void Enqueue([NotNull] IPushData pushData);

        void StartProcessing([NotNull] IComponentContext mainContainer);
    }
}
