/*
 * Drives the client's connection stack end to end against an in-process TLS peer. Each test starts
 * a TcpListener on a free loopback port and runs Serve on a pool task as the server side. It then
 * builds either a PipelineManager through CreateTradingPipelineManager or a
 * ProxyLatencyMeasureConnection through CreateConnection, and checks what each side saw. Both
 * builders share CreateParts, so the mapper, serializer and channel are assembled alike and only
 * the pipeline factory differs. The certificate from CreateCertificate is both the peer's server
 * certificate and the only one TrustingStreamFactory accepts, so one certificate must go to both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Client.Tests.Support;
using Common.Connection;
using Common.Connection.Connection;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Factories;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Connection.ServerRequests;
using Common.Connection.Connection.Services;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.PingHandlers;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Implementation;
using Common.Connection.Implementation.Log;
using Common.Connection.Serialization;
using Common.Domain.Connection;
using Common.Infrastructure.Connection;
using Common.Infrastructure.Connection.Channel;
using Common.Infrastructure.Connection.Connections.BestProxy.Measure;
using Common.Infrastructure.Connection.Factories;
using Common.Infrastructure.Connection.PipelineFactories;
using Common.Infrastructure.Connection.Responses;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Implementation.Time;
using Core.Framework.Extension.Sockets;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using ProtoBuf;
using Xunit;
using SystemProtocolType = System.Net.Sockets.ProtocolType;
using SystemSocketType = System.Net.Sockets.SocketType;

namespace Client.Tests.Connection
{
    /// <summary>
    /// The trading pipeline and the network channel of Common.Infrastructure.Connection, over TLS
    /// through its SSL connection factory, to a peer on loopback; the pipeline manager of
    /// Common.Connection or the proxy latency connection drives them. Only the socket, the trust in
    /// the test certificate and the main thread are stand-ins.
    /// </summary>
    public class Connection022NetworkChannelTests
    {
        /// <summary>
        /// Upper bound for every await on the peer, a request or a handshake; a side that stays
        /// silent fails the test after 10 s rather than hanging the run.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// The device tests of the run each hold a pool thread while their app runs: the handshakes here must not wait for
        /// the pool to grow (the measure connection gives up after 3 s).
        /// </summary>
        static Connection022NetworkChannelTests() => ThreadPool.SetMinThreads(64, 64);

        [Fact]
        public async Task Trading_ping_reaches_the_peer_framed_and_its_answer_comes_back_on_the_main_thread()
        {
            // The same certificate serves the peer and is the only one the client accepts, so the
            // handshake needs no authority in any store.
            using var certificate = CreateCertificate();
            using var listener = Listen();
            // The peer answers the ping with the same timestamp under the request's ClientMsgId,
            // by which the client pairs reply and request. It then holds the stream open until the
            // client disconnects.
            var peer = Task.Run(() => Serve(listener, certificate, async (stream, request) =>
            {
                var ping = Serializer.Deserialize<ProtoPingReq>(new MemoryStream(request.Payload));
                LoopbackPeer.Reply(stream, new ProtoPingRes { Timestamp = ping.Timestamp }, request.ClientMsgId);
                await WaitForClose(stream);
            }));
            // Stands in for the app's main thread; IsCurrent later tells whether the completion
            // ran on it.
            using var mainThread = new DedicatedThread();
            var manager = CreateTradingPipelineManager(certificate, mainThread);
            // Connects to the listener's port and waits for the connection, so the request below
            // goes over an open channel.
            LoopbackPeer.ConnectAndWait(manager, listener, "localhost", Wait);

            var completed = new TaskCompletionSource<(OperationResultArgs, bool)>();
            var serverRequest = manager.SendRequest(new TradingPingRequest());
            // The handler records where it ran as well as the result, since the test checks the
            // dispatch to the main thread as much as the answer.
            serverRequest.Complete += args => completed.TrySetResult((args, mainThread.IsCurrent));

            // The result and the thread arrive together through one completion, bounded by Wait.
            var (result, onMainThread) = await completed.Task.WaitAsync(Wait);
            Assert.True(result.Succeed);
            Assert.IsType<TradingPingResponse>(result.Response);
            Assert.True(onMainThread);
            // Disconnecting closes the stream, which ends the peer's WaitForClose so that Serve
            // returns what it read.
            manager.Disconnect(DisconnectReason.Manually);
            var (handshake, sent) = await peer.WaitAsync(Wait);
            // The upgrade request is the first thing on the wire, before any framed message; the
            // header is matched with a bare newline, so that line ending is part of what passes.
            Assert.StartsWith("GET ", handshake);
            Assert.Contains("Upgrade: protobuf\n", handshake);
            // The first framed message must be the ping, tagged with the id the request reports,
            // the same id the peer echoed back.
            Assert.Equal((uint)ProtoPayloadType.PING_REQ, sent.PayloadType);
            Assert.Equal(serverRequest.ClientMessageId, sent.ClientMsgId);
        }

        [Fact]
        public async Task Trader_auth_response_marks_the_connection_authenticated_before_the_caller_gets_it()
        {
            using var certificate = CreateCertificate();
            using var listener = Listen();
            var peer = Task.Run(() => Serve(listener, certificate, async (stream, request) =>
            {
                // This peer answers whatever arrives with a trader auth response under the
                // request's ClientMsgId, so the ping below gets that as its response.
                LoopbackPeer.Reply(stream, new ProtoTraderAuthRes(), request.ClientMsgId);
                await WaitForClose(stream);
            }));
            using var mainThread = new DedicatedThread();
            var manager = CreateTradingPipelineManager(certificate, mainThread);
            var order = new List<string>();
            // Records the connection state at the moment Authenticated fires, so the list shows
            // both whether the state was already set and whether this came before the completion.
            manager.Authenticated += () => order.Add(manager.State.ToString());
            LoopbackPeer.ConnectAndWait(manager, listener, "localhost", Wait);

            var completed = new TaskCompletionSource<OperationResultArgs>();
            // A raw protobuf ping is sent instead of a TradingPingRequest, so the response type
            // seen is simply the one the peer chose.
            manager.SendRequest(new ProtoPingReq { Timestamp = 1 }).Complete += args =>
            {
                order.Add("response");
                completed.TrySetResult(args);
            };

            var result = await completed.Task.WaitAsync(Wait);
            Assert.IsType<ProtoTraderAuthRes>(result.Response);
            // Authenticated must fire with the state already Authenticated, and only after that
            // does the caller get the response.
            Assert.Equal(new[] { nameof(ConnectionState.Authenticated), "response" }, order);
            manager.Disconnect(DisconnectReason.Manually);
        }

        [Fact]
        public void Unanswered_ping_times_out_after_the_round_trip_limit()
        {
            using var certificate = CreateCertificate();
            using var listener = Listen();
            var requestReceived = new TaskCompletionSource<bool>();
            // This peer never answers: it only notes that the request arrived and holds the stream
            // open. The task is not awaited; the test reads requestReceived instead.
            _ = Task.Run(() => Serve(listener, certificate, async (stream, request) =>
            {
                requestReceived.TrySetResult(true);
                await WaitForClose(stream);
            }));
            // A latency-measure connection on the same channel parts, connected before the clock
            // starts so the handshake is not timed.
            using var connection = CreateConnection(listener, certificate);
            connection.Connect();

            var stopwatch = Stopwatch.StartNew();
            Assert.Throws<TimeoutException>(() => connection.MeasureLatency());

            // A lower bound: the throw must come from waiting out the round-trip limit, not from
            // some earlier failure.
            Assert.True(stopwatch.Elapsed >= TimeSpan.FromSeconds(4.5), stopwatch.Elapsed.ToString());
            // The request did reach the peer, so the timeout comes from the missing answer and not
            // from a send that never happened.
            Assert.True(requestReceived.Task.IsCompleted);
        }

        [Fact]
        public void Peer_closing_the_stream_fails_the_measure_with_server_dropped_connection()
        {
            using var certificate = CreateCertificate();
            using var listener = Listen();
            // This peer shuts the TLS stream down right after reading the first message, without
            // answering.
            _ = Task.Run(() => Serve(listener, certificate, (stream, request) => stream.ShutdownAsync()));
            using var connection = CreateConnection(listener, certificate);
            connection.Connect();

            var stopwatch = Stopwatch.StartNew();
            Assert.Throws<ServerDroppedConnectionException>(() => connection.MeasureLatency());
            // Well under the 4.5 s the timeout test waits, so the close itself ended the measure
            // and not a timeout.
            Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(4), stopwatch.Elapsed.ToString());
        }

        private static TcpListener Listen()
        {
            // Port 0 lets the system pick a free port; CreateConnection and ConnectAndWait read it
            // back from the listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        /// <summary>
        /// Accepts one client, takes the TLS handshake as the server, reads the upgrade request and
        /// the first framed message, then lets the test act on the stream.
        /// </summary>
        private static async Task<(string, ProtoMessage)> Serve(TcpListener listener, X509Certificate2 certificate,
            Func<SslStream, ProtoMessage, Task> then)
        {
            // Accepts exactly one client, so each test pairs one listener with one Serve call.
            using var client = await listener.AcceptTcpClientAsync();
            using var stream = new SslStream(client.GetStream());
            // The server side of TLS with the test certificate, which the client's
            // TrustingStreamFactory accepts by hash.
            await stream.AuthenticateAsServerAsync(certificate);
            // The upgrade request precedes the first length-prefixed message and must be consumed
            // first, or the prefix read would start inside the handshake text.
            var handshake = LoopbackPeer.ReadHandshake(stream);
            // Messages carry a Base128 varint length prefix; this reads exactly one ProtoMessage
            // and leaves later bytes in the stream.
            var request = Serializer.DeserializeWithLengthPrefix<ProtoMessage>(stream, PrefixStyle.Base128);
            // The callback decides what happens next, and Serve returns only after it completes,
            // with what the client sent.
            await then(stream, request);
            return (handshake, request);
        }

        private static async Task WaitForClose(Stream stream)
        {
            try
            {
                // A one-byte read ends when the client closes or anything arrives. An IOException
                // from a reset is swallowed, but a TimeoutException from WaitAsync after Wait is
                // not, and it faults the caller.
                await stream.ReadAsync(new byte[1]).AsTask().WaitAsync(Wait);
            }
            catch (IOException)
            {
            }
        }

        private static X509Certificate2 CreateCertificate()
        {
            // A fresh 2048-bit RSA key on each call, so certificates of different tests never
            // share a hash.
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("localhost");
            request.CertificateExtensions.Add(names.Build());
            // Valid from a day back to a day ahead, so a small clock difference cannot make it not
            // yet valid or expired.
            using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            // Exported to PFX and loaded again so the returned certificate carries its private key
            // in a form SslStream can use on the server side; the original is disposed by its
            // using.
            return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
        }

        private static PipelineManager CreateTradingPipelineManager(X509Certificate2 trusted, IMainThreadDispatcher mainThread)
        {
            // The same channel parts as the latency connection; only the pipeline factory and the
            // manager are trading-specific.
            var (mapper, serializer, handlerFactory, channelFactory) = CreateParts(trusted);
            // One Settings instance serves each interface, and all its flags are false.
            var protoObjectLogger = new ProtoObjectLogger(new Settings(), new Settings());
            // Per-connection handlers come from Factory delegates, so every pipeline this factory
            // builds gets fresh handlers around the shared mapper and serializer.
            var pipelineFactory = new TradingPipelineFactory(
                mapper,
                mainThread,
                protoObjectLogger,
                new DefaultTaskSchedulers(),
                new Factory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler>((m, l) => new ProtoToProtoMessageHandler(m, serializer, l)),
                new Factory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler>((m, l) => new ProtoMessageToProtoHandler(m, serializer, l)),
                new Factory<LoggerFactory, ISentMessageLogHandler>(f => new SentMessageLogHandler(mapper, f, protoObjectLogger)),
                channelFactory,
                new StopwatchFactory(),
                handlerFactory,
                new TradingPingResponses(),
                new ServerUpgradeToProtobufHandshakeGenerator(),
                new Factory<IReadLoopInboundHandler>(() => new ReadLoopInboundHandler()));
            return new PipelineManager(pipelineFactory, "Trading",
                new Factory<IFinalInboundHandler>(() => new FinalInboundHandler()),
                new ServerRequestFactory(new ProtoErrorCodeTranslator(),
                    new Common.Connection.Maintenance.MaintenanceErrorResponseEventSource(new Common.Infrastructure.Server.Connection.Maintenance.MaintenanceErrorCodeService())),
                new CountingCommandIds());
        }

        private static (ProtobufMessageMapper, ProtoMessageSerializer, ConnectionPipelineHandlerFactory, NetworkChannelFactory) CreateParts(
            X509Certificate2 trusted)
        {
            // TypesProvider adds the server responses the peers send to the types the mapper
            // knows.
            var mapper = new ProtobufMessageMapper(new TypesProvider());
            // One buffer pool is shared by the serializer and the channel factory.
            var buffers = new BufferPoolService();
            var serializer = new ProtoMessageSerializer(mapper, buffers);
            var handlerFactory = new ConnectionPipelineHandlerFactory(new ConnectionBufferFactory(new MemoryStreamService()),
                serializer, new UpgradeToProtobufHandshakeSerializer());
            // The encrypted factory gets the trusting stream factory and a plain factory over
            // TcpSocketFactory, so the socket and the trust are the test's own.
            var channelFactory = new NetworkChannelFactory(new SocketExceptionHandler(),
                new SslEncryptedConnectionFactory(new TrustingStreamFactory(trusted), new PlainConnectionFactory(new TcpSocketFactory())),
                buffers);
            return (mapper, serializer, handlerFactory, channelFactory);
        }

        private static ProxyLatencyMeasureConnection CreateConnection(TcpListener listener, X509Certificate2 trusted)
        {
            var (mapper, serializer, handlerFactory, channelFactory) = CreateParts(trusted);
            // Unlike the trading factory, this one takes no main-thread dispatcher, object logger
            // or ping-response factory.
            var pipelineFactory = new ServerProxyLatencyMeasurePipelineFactory(
                mapper,
                new DefaultTaskSchedulers(),
                new Factory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler>((m, l) => new ProtoToProtoMessageHandler(m, serializer, l)),
                new Factory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler>((m, l) => new ProtoMessageToProtoHandler(m, serializer, l)),
                channelFactory,
                handlerFactory,
                new ServerUpgradeToProtobufHandshakeGenerator(),
                new Factory<IReadLoopInboundHandler>(() => new ReadLoopInboundHandler()));
            // The port the system chose in Listen.
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return new ProxyLatencyMeasureConnection(pipelineFactory,
                new Factory<IFinalInboundHandler>(() => new FinalInboundHandler()),
                new SynchronizationEventFactory(), new StopwatchFactory(),
                new ConnectionEndPoint("localhost", "127.0.0.1", port));
        }

        private sealed class TypesProvider : ProtoMessageTypesProviderBase
        {
            protected override IProtobufTypesMapModule[] GetModules()
            {
                // The base modules plus ServerModule, so the payload types of ProtoProxyPingRes
                // and ProtoTraderAuthRes map to classes when a response is read.
                return base.GetModules().Concat(new IProtobufTypesMapModule[] { new ServerModule() }).ToArray();
            }
        }

        /// <summary>
        /// The trading server messages these tests answer with.
        /// </summary>
        private sealed class ServerModule : IProtobufTypesMapModule
        {
            public Type TryGetProtoTypeFor(uint payloadType)
            {
                // Creates one instance of each candidate to read its PayloadType; a payload type
                // matching neither gives null.
                return new[] { typeof(ProtoProxyPingRes), typeof(ProtoTraderAuthRes) }
                    .FirstOrDefault(t => ((IHasPayloadType)Activator.CreateInstance(t)).PayloadType == payloadType);
            }
        }

        private sealed class Settings : IShowDevelopmentFeatures, IVerboseLoggingProvider
        {
            public bool ShowTestTools => false;
            public bool ShowDevelopmentFeatures => false;
            public bool IsFullLogEnabled => false;
        }

        /// <summary>
        /// The app's ping response factory answers a trading ping with a trading and a market
        /// response; the trading one is enough here.
        /// </summary>
        private sealed class TradingPingResponses : ITradingPingResponseFactory
        {
            public object[] CreateResponse(TimeSpan pingTime) => new object[] { new TradingPingResponse(pingTime) };
        }

        /// <summary>
        /// Trusts the test certificate only, where the app trusts the platform's authorities.
        /// </summary>
        private sealed class TrustingStreamFactory : IStreamFactory
        {
            private readonly X509Certificate2 _trusted;

            public TrustingStreamFactory(X509Certificate2 trusted) => _trusted = trusted;

            public ISslStream CreateSslStream(ISocket socket)
            {
                // Read and write timeouts of 5000 ms on the socket's stream, so a blocking read on
                // a stalled peer fails with an IOException after that.
                var stream = new SslStream(socket.ToNetworkStream(5000, 5000).GetStream(), false,
                    (sender, certificate, chain, errors) => certificate?.GetCertHashString() == _trusted.GetCertHashString());
                return new SslStreamWrapper(stream, 5);
            }
        }

        private sealed class TcpSocketFactory : ISocketFactory
        {
            /// <summary>
            /// Both arguments are ignored; every socket is an IPv4 TCP socket.
            /// </summary>
            public ISocket CreateSocket(Core.Framework.Extension.Sockets.SocketType socketType,
                Core.Framework.Extension.Sockets.ProtocolType protocolType) => new TcpSocket();
        }

        private sealed class TcpSocket : ISocket
        {
            private readonly Socket _socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, SystemSocketType.Stream, SystemProtocolType.Tcp);

            public bool Connected => _socket.Connected;

            public INetworkStream ToNetworkStream(int readTimeout, int writeTimeout) =>
                new NetworkStreamWrapper(new NetworkStream(_socket) { ReadTimeout = readTimeout, WriteTimeout = writeTimeout });

            /// <summary>
            /// A blocking connect; Socket.Connect resolves the host name itself.
            /// </summary>
            public void Connect(string hostNameOrIpAddress, int port) => _socket.Connect(hostNameOrIpAddress, port);

            public void Dispose() => _socket.Dispose();
        }
    }
}
