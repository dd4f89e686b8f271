/*
 * Creates connection buffers that cut frames using the length-prefixed frame recognizer.
 */
using Common.Connection.Connection.Network;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;

namespace Common.Connection.Handlers.Inbound
{
    [Export(InstanceKind.Single, typeof(IConnectionBufferFactory))]
    public class ConnectionBufferFactory : IConnectionBufferFactory
    {
        public ConnectionBufferFactory(IMemoryStreamService memoryStreamService)
        {
            _memoryStreamService = memoryStreamService;
        }

        /// <summary>
        /// Each call creates a fresh buffer and recognizer, so buffers never share stream state.
        /// </summary>
        public IConnectionBuffer CreateConnectionBufferForNewFrameProtocol()
        {
            return new Implementation.Connection.ConnectionBuffer(new Implementation.Connection.ProtobufMessageNewFrameProtocolRecognizer(), _memoryStreamService);
        }

        private readonly IMemoryStreamService _memoryStreamService;
    }
}
