/*
 * Times a ping round trip by handling both pipeline directions with one stopwatch, created once
 * per handler instance. The outbound call has to come first: it restarts the stopwatch. The
 * inbound ProtoPingRes then stops it and reads Elapsed. As the stopwatch is shared, a second ping
 * sent before the reply resets the start time.
 */
using System;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.Requests;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;

namespace Common.Connection.Handlers.InboundAndOutbound.PingHandlers
{
    /// <summary>
    /// Outbound, a ping request is sent on as a wire ping and the stopwatch starts; inbound, the
    /// ping reply stops it and is replaced by the responses the factory makes of the measured time.
    /// Everything else passes through.
    /// </summary>
    public class PingHandler : IInboundHandler, IOutboundHandler
    {
        private readonly IPingResponseFactory _pingResponseFactory;
        private readonly IStopwatch _stopwatch;

        public PingHandler(IStopwatchFactory stopwatchFactory, IPingResponseFactory pingResponseFactory)
        {
            _stopwatch = stopwatchFactory.Create();
            _pingResponseFactory = pingResponseFactory;
        }

        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            // Any request that implements IPingRequest is replaced rather than forwarded, and its
            // CmdId is carried over to the wire ProtoPingReq.
            if (message is SendRequestMessage sendRequestMessage && sendRequestMessage.ProtoRequest is IPingRequest)
            {
                // The restart comes just before the send, so the measured time covers sending and
                // waiting for ProtoPingRes.
                _stopwatch.Restart();
                // Timestamp is milliseconds since the Unix epoch in UTC, cast to ulong.
                context.SendOutboundStream(new SendRequestMessage(
                    new ProtoPingReq { Timestamp = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
                    sendRequestMessage.CmdId));
                // Returning here keeps the original request from being forwarded as well.
                return;
            }
            context.SendOutboundStream(message);
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            if (message is ReceivedResponseOrEventPipelineMessage received && received.ResponseOrEvent is ProtoPingRes)
            {
                // The stop comes before Elapsed is read, so the value no longer grows while
                // responses are sent on.
                _stopwatch.Stop();
                // The factory may yield several responses or none. Each one goes out as its own
                // received message with the reply's CmdId, and the ProtoPingRes itself is never
                // forwarded.
                foreach (var response in _pingResponseFactory.CreateResponse(_stopwatch.Elapsed))
                {
                    context.SendInboundStream(new ReceivedResponseOrEventPipelineMessage(response, received.CmdId));
                }
                return;
            }
            context.SendInboundStream(message);
        }
    }
}
