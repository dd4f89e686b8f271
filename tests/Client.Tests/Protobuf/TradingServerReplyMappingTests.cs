/*
 * Checks the mapper built on MobileProtoMessageTypesProvider together with ProtoMessageSerializer
 * and the inbound ProtoMessageToProtoHandler. A reply is wrapped with a command id and its mapped
 * payload code, serialized into a frame, decoded back into a ProtoMessage and given to the
 * handler. The handler's single forwarded pipeline message must carry the decoded contract and the
 * same id. A second test walks every ProtoCSPayloadType value and requires the mapper to know a
 * type for it. The mapper and serializer are static, so both tests use the same instances.
 */
using System;
using System.Linq;
using Client.Tests.Support;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Implementation;
using Common.Connection.Serialization;
using Common.Connection.Connection.Services;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Connection.Mappings;
using Xunit;

namespace Client.Tests.Protobuf
{
    /// <summary>
    /// Trading server messages through the type provider the app registers
    /// (MobileProtoMessageTypesProvider), its mapper, serializer and inbound handler.
    /// </summary>
    public class TradingServerReplyMappingTests
    {
        private static readonly ProtobufMessageMapper Mapper = new ProtobufMessageMapper(new MobileProtoMessageTypesProvider());
        private static readonly ProtoMessageSerializer Serializer = new ProtoMessageSerializer(Mapper, new BufferPoolService());

        [Fact]
        public void Framed_trading_reply_reaches_the_pipeline_as_its_contract_with_its_command_id()
        {
            var reply = new ProtoTraderAuthTokenRes { Environment = "demo" };
            byte[] frame;
            // The payload code passed to the wrapper comes from the mapper, so the frame carries
            // the code the mapper itself resolves back to a type.
            using (var buffer = Serializer.SerializeProtoMessageNew(Serializer.WrapInProtoMessage(reply, "cmd-3", Mapper.GetPayloadTypeForMessage(reply))))
            {
                // The buffer's Bytes can be longer than the frame. Only the first Length bytes are
                // copied, into a fresh array that outlives the disposed buffer.
                frame = buffer.Bytes.Take(buffer.Length).ToArray();
            }
            // The fake context records the calls made to it, which is how the forwarded message is
            // read afterwards.
            var context = Fake<IInboundHandlerContext>.Create();
            var handler = new ProtoMessageToProtoHandler(Mapper, Serializer, Fake<ILogger>.Create().Instance);

            handler.HandleInboundStream(context.Instance,
                new ReceivedProtoMessagePipelineMessage((ProtoMessage)Serializer.DeserializeProtoObjectNew(frame)));

            // Exactly one SendInboundStream call must have happened, and its first argument is the
            // message the handler passed on.
            var passed = Assert.IsType<ReceivedResponseOrEventPipelineMessage>(Assert.Single(context.CallsOf(nameof(IInboundHandlerContext.SendInboundStream)))[0]);
            Assert.Equal("cmd-3", passed.CmdId);
            Assert.Equal("demo", Assert.IsType<ProtoTraderAuthTokenRes>(passed.ResponseOrEvent).Environment);
        }

        [Fact]
        public void Every_trading_server_code_maps_to_the_contract_that_carries_it()
        {
            foreach (ProtoCSPayloadType code in Enum.GetValues(typeof(ProtoCSPayloadType)))
            {
                var type = Mapper.GetTypeByPayloadType((uint)code);
                Assert.True(type != null, $"{code} has no contract");
                // Types that do not implement IHasPayloadType are only checked for existence; the
                // others must report the same code they are mapped from.
                if (Activator.CreateInstance(type) is IHasPayloadType message)
                {
                    Assert.Equal((uint)code, message.PayloadType);
                }
            }
        }
    }
}
