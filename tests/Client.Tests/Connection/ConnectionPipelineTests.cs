/*
 * Drives the connection pipeline end to end with no real server. One test feeds serialized
 * envelopes to the frame buffer in uneven chunks. Two socket tests let a TcpListener on an
 * OS-chosen loopback port play the server through LoopbackPeer. CreatePipelineManager wires the
 * real serializer, handler and pipeline factories around LoopbackChannel, which turns the
 * pipeline's outbound commands into TcpClient calls and feeds connect, read and disconnect events
 * back inbound. Each socket test runs the peer as its own task and shares a testDone completion
 * source with it, so the peer keeps its socket open until the client side has disconnected.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Client.Tests.Support;
using Common.Connection;
using Common.Connection.Connection;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.ServerRequests;
using Common.Connection.Connection.Services;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Implementation;
using Common.Connection.Serialization;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Common;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Tasks;
using ProtoBuf;
using Xunit;

namespace Client.Tests.Connection
{
    /// <summary>
    /// The connection pipeline of Common.Connection against a peer on loopback. The network channel
    /// here is a plain TCP stand-in for the SSL channel of Common.Infrastructure.Connection.
    /// </summary>
    public class ConnectionPipelineTests
    {
        /// <summary>
        /// Upper bound for every wait on the peer, the connection and request completion, so a hang
        /// fails the test rather than blocking it.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

        [Fact]
        public void Frames_split_across_reads_come_out_whole_and_in_order()
        {
            var serializer = CreateSerializer();
            var first = Frame(serializer, new ProtoPingReq { Timestamp = 1 }, "first");
            var second = Frame(serializer, new ProtoPingReq { Timestamp = 2 }, "second");
            // Both frames back to back, as one TCP stream would deliver them.
            var bytes = first.Concat(second).ToArray();
            var connectionBuffer = new ConnectionBufferFactory(new MemoryStreamService()).CreateConnectionBufferForNewFrameProtocol();

            // With L = first.Length, the chunks are bytes [0,3), [3,3+L) and [3+L,end). The first
            // chunk cannot hold a whole frame, so nothing comes out. The second completes the
            // first frame and carries 3 bytes of the second, so exactly one frame comes out. The
            // third completes the second frame. For L = 20 and a 21-byte second frame, the reads
            // are 3, 20 and 18 bytes.
            connectionBuffer.Append(new PlainBuffer(bytes.Take(3).ToArray()));
            Assert.Empty(connectionBuffer.ExtractMessages());
            connectionBuffer.Append(new PlainBuffer(bytes.Skip(3).Take(first.Length).ToArray()));
            var frames = connectionBuffer.ExtractMessages().ToList();
            connectionBuffer.Append(new PlainBuffer(bytes.Skip(3 + first.Length).ToArray()));
            frames.AddRange(connectionBuffer.ExtractMessages());

            // Each extracted frame decodes back into a ProtoMessage envelope; the ClientMsgId
            // order shows the frames kept their order.
            var envelopes = frames.Select(f => (ProtoMessage)serializer.DeserializeProtoObjectNew(f)).ToArray();
            Assert.Equal(new[] { "first", "second" }, envelopes.Select(e => e.ClientMsgId));
            // Frame takes the payload type from message.PayloadType, so both pings carry the same
            // one.
            Assert.All(envelopes, e => Assert.Equal(52u, e.PayloadType));
            // The second payload unpacks to its own ping, so payload bytes did not mix across the
            // frame boundary.
            Assert.Equal(2ul, ((ProtoPingReq)serializer.DeserializeProtoObject(envelopes[1], typeof(ProtoPingReq))).Timestamp);
        }

        [Fact]
        public async Task Request_reaches_the_peer_framed_and_only_its_own_response_completes_it()
        {
            // Port 0 lets the OS pick a free port; LoopbackPeer.ConnectAndWait reads it back from
            // LocalEndpoint.
            using var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Set once the client has disconnected, so the peer does not close the socket while
            // the response is still awaited; the delay caps the peer's wait if the test fails
            // earlier.
            var testDone = new TaskCompletionSource<bool>();
            var peer = Task.Run(async () =>
            {
                using var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var handshake = LoopbackPeer.ReadHandshake(stream);
                var request = Serializer.DeserializeWithLengthPrefix<ProtoMessage>(stream, PrefixStyle.Base128);
                var ping = Serializer.Deserialize<ProtoPingReq>(new MemoryStream(request.Payload));
                // A response under a foreign ClientMsgId goes first; had it completed the request,
                // the result timestamp would be 999 instead of 42.
                LoopbackPeer.Reply(stream, new ProtoPingRes { Timestamp = 999 }, "someone-else");
                // The real reply echoes the request's timestamp and ClientMsgId, so a result of 42
                // shows both the payload and the id made the round trip.
                LoopbackPeer.Reply(stream, new ProtoPingRes { Timestamp = ping.Timestamp }, request.ClientMsgId);
                await Task.WhenAny(testDone.Task, Task.Delay(Wait));
                return (handshake, request);
            });
            var manager = CreatePipelineManager();
            LoopbackPeer.ConnectAndWait(manager, listener, "127.0.0.1", Wait);

            var completed = new TaskCompletionSource<OperationResultArgs>();
            var serverRequest = manager.SendRequest(new ProtoPingReq { Timestamp = 42 });
            // TrySetResult keeps only the first completion and ignores any later one.
            serverRequest.Complete += args => completed.TrySetResult(args);

            var result = await completed.Task.WaitAsync(Wait);
            Assert.True(result.Succeed);
            Assert.Equal(42ul, Assert.IsType<ProtoPingRes>(result.Response).Timestamp);
            manager.Disconnect(DisconnectReason.Manually);
            testDone.SetResult(true);
            // Assertions on what the peer read come last, once the peer task has ended.
            var (handshake, sent) = await peer.WaitAsync(Wait);
            // The handshake starts with the host name given to ConnectAndWait and uses \n line
            // endings, which ReadHandshake's blank-line check depends on.
            Assert.StartsWith("GET https://127.0.0.1:", handshake);
            Assert.Contains("Upgrade: protobuf\n", handshake);
            Assert.Equal(52u, sent.PayloadType);
            // The id on the wire matches the one the request reports, the same id the peer echoed
            // in its real reply.
            Assert.Equal(serverRequest.ClientMessageId, sent.ClientMsgId);
        }

        [Fact]
        public async Task Unanswered_request_waits_until_the_connection_closes_then_fails_with_connection_error()
        {
            using var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Set once the peer has read the request, so the test knows it was sent before
            // checking that nothing completed it.
            var requestReceived = new TaskCompletionSource<bool>();
            var testDone = new TaskCompletionSource<bool>();
            var peer = Task.Run(async () =>
            {
                using var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                LoopbackPeer.ReadHandshake(stream);
                // The request is read and dropped; no reply is ever written.
                Serializer.DeserializeWithLengthPrefix<ProtoMessage>(stream, PrefixStyle.Base128);
                requestReceived.TrySetResult(true);
                await Task.WhenAny(testDone.Task, Task.Delay(Wait));
            });
            var manager = CreatePipelineManager();
            DisconnectReason? disconnectReason = null;
            manager.Disconnected += reason => disconnectReason = reason;
            LoopbackPeer.ConnectAndWait(manager, listener, "127.0.0.1", Wait);

            var completed = new TaskCompletionSource<OperationResultArgs>();
            manager.SendRequest(new ProtoPingReq { Timestamp = 7 }).Complete += args => completed.TrySetResult(args);
            await requestReceived.Task.WaitAsync(Wait);
            // For 300 ms after the peer got the request, with the connection still open, the
            // request must not complete on its own.
            await Task.Delay(300);
            Assert.False(completed.Task.IsCompleted);

            // In LoopbackChannel, DisconnectMessage disposes the socket and sends
            // DisconnectedMessage inbound, after which the pending request is expected to fail.
            manager.Disconnect(DisconnectReason.Manually);

            var result = await completed.Task.WaitAsync(Wait);
            Assert.False(result.Succeed);
            Assert.Equal(OperationResult.ConnectionError, result.OperationResult);
            // The Disconnected event reports the reason that was passed to Disconnect.
            Assert.Equal(DisconnectReason.Manually, disconnectReason);
            Assert.Equal(ConnectionState.Disconnected, manager.State);
            testDone.SetResult(true);
            await peer.WaitAsync(Wait);
        }

        /// <summary>
        /// Wraps the message in a ProtoMessage envelope with cmdId as its client message id and
        /// serializes it. Only the first buffer.Length bytes of Bytes belong to the frame, so they
        /// are copied out before the buffer is disposed.
        /// </summary>
        private static byte[] Frame(IProtoMessageSerializer serializer, IHasPayloadType message, string cmdId)
        {
            using var buffer = serializer.SerializeProtoMessageNew(serializer.WrapInProtoMessage(message, cmdId, message.PayloadType));
            return buffer.Bytes.Take(buffer.Length).ToArray();
        }

        private static ProtoMessageSerializer CreateSerializer()
        {
            return new ProtoMessageSerializer(new ProtobufMessageMapper(new TypesProvider()), new BufferPoolService());
        }

        /// <summary>
        /// Builds a manager from the real serializer, handshake serializer and generator, message
        /// handlers and read loop, with LoopbackChannelFactory supplying the network channel; the
        /// one mapper and serializer are shared by the handler factory and the message handlers.
        /// </summary>
        private static PipelineManager CreatePipelineManager()
        {
            var mapper = new ProtobufMessageMapper(new TypesProvider());
            var serializer = new ProtoMessageSerializer(mapper, new BufferPoolService());
            var handlerFactory = new ConnectionPipelineHandlerFactory(new ConnectionBufferFactory(new MemoryStreamService()),
                serializer, new UpgradeToProtobufHandshakeSerializer());
            var pipelineFactory = new ServerProxyLatencyMeasurePipelineFactory(
                mapper,
                new DefaultTaskSchedulers(),
                new Factory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler>((m, l) => new ProtoToProtoMessageHandler(m, serializer, l)),
                new Factory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler>((m, l) => new ProtoMessageToProtoHandler(m, serializer, l)),
                new LoopbackChannelFactory(),
                handlerFactory,
                new ServerUpgradeToProtobufHandshakeGenerator(),
                new Factory<IReadLoopInboundHandler>(() => new ReadLoopInboundHandler()));
            return new PipelineManager(pipelineFactory, "Test",
                new Factory<IFinalInboundHandler>(() => new FinalInboundHandler()),
                new ServerRequestFactory(new ProtoErrorCodeTranslator(),
                    new Common.Connection.Maintenance.MaintenanceErrorResponseEventSource(new Common.Infrastructure.Server.Connection.Maintenance.MaintenanceErrorCodeService())),
                new CountingCommandIds());
        }

        /// <summary>
        /// Adds nothing to ProtoMessageTypesProviderBase, so the mapper gets the base class's set
        /// of types.
        /// </summary>
        private sealed class TypesProvider : ProtoMessageTypesProviderBase
        {
        }

        private sealed class LoopbackChannelFactory : INetworkChannelFactory
        {
            /// <summary>
            /// One new channel per pipeline; loggerFactory is not used.
            /// </summary>
            public INetworkChannel Create(IPipeline pipeline, LoggerFactory loggerFactory) => new LoopbackChannel(pipeline);
        }

        /// <summary>
        /// Plain TCP in the place of the SSL network channel: connects, reads one chunk per
        /// StartReadMessage, writes sent bytes, and reports Connected/Disconnected inbound.
        /// </summary>
        private sealed class LoopbackChannel : INetworkChannel
        {
            private readonly IPipeline _pipeline;
            /// <summary>
            /// Null before connect and after disconnect; ReadAsync compares it with its own
            /// snapshot to tell a closed connection from a read error.
            /// </summary>
            private TcpClient _client;

            public LoopbackChannel(IPipeline pipeline) => _pipeline = pipeline;

            public void HandleOutboundStream(IOutboundPipelineMessage message)
            {
                switch (message)
                {
                    // Connects synchronously to the IP address, not the host name, and only then
                    // reports ConnectedMessage inbound, so the pipeline never sees Connected
                    // before the socket exists.
                    case ConnectToEndPointMessage connect:
                        _client = new TcpClient();
                        _client.Connect(connect.RemoteEndPoint.IPAddressToConnect, connect.RemoteEndPoint.Port);
                        _pipeline.SendInboundStream(new ConnectedMessage(connect.RemoteEndPoint));
                        break;
                    case SendBytesMessage send:
                        // With no socket the bytes are dropped, but the message is disposed either
                        // way.
                        _client?.GetStream().Write(send.Buffer.Bytes, 0, send.Buffer.Length);
                        send.Dispose();
                        break;
                    case ReceivedBytesHandledMessage handled:
                        handled.Dispose();
                        break;
                    case StartReadMessage _:
                        // Starts one read without awaiting it; each further chunk needs another
                        // StartReadMessage from the pipeline.
                        _ = ReadAsync();
                        break;
                    case DisconnectMessage _:
                        // Only a live connection is closed and reported, so a second
                        // DisconnectMessage sends no second DisconnectedMessage.
                        if (_client != null)
                        {
                            _client.Dispose();
                            _client = null;
                            _pipeline.SendInboundStream(new DisconnectedMessage());
                        }
                        break;
                }
            }

            private async Task ReadAsync()
            {
                // Snapshot of the socket; if DisconnectMessage disposes it during the read,
                // _client no longer equals this snapshot.
                var client = _client;
                if (client == null)
                {
                    return;
                }
                var bytes = new byte[4096];
                int count;
                try
                {
                    count = await client.GetStream().ReadAsync(bytes, 0, bytes.Length);
                }
                catch (Exception) when (_client != client)
                {
                    return;
                }
                // A zero-byte read means the peer closed its end, which is reported as a pipeline
                // failure rather than a DisconnectedMessage.
                if (count == 0)
                {
                    _pipeline.SendInboundStream(new PipelineFailureMessage(new IOException("closed by peer")));
                    return;
                }
                // At most 4096 bytes per read, so a long frame may arrive over several
                // ReceivedBytesMessages and rely on the connection buffer to rejoin it.
                _pipeline.SendInboundStream(new ReceivedBytesMessage(new PlainBuffer(bytes.Take(count).ToArray())));
            }
        }
    }
}
