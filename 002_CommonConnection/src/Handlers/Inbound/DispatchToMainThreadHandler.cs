using System.Threading;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Threading;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Passes every inbound message on from the main thread, in the order received, so the
    /// handlers behind it and the events of the final handler run there.
    /// </summary>
    public class DispatchToMainThreadHandler : IInboundHandler
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public DispatchToMainThreadHandler(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            _mainThreadDispatcher.ExecuteAsync(() => context.SendInboundStream(message), DispatcherPriority.Middle,
                CancellationToken.None);
        }
    }
}
