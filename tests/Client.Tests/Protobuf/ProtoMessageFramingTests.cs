/*
 * Checks protobuf message framing and the map modules that turn a payload code into a message
 * type. Each message is serialized and wrapped in a ProtoMessage envelope with its payload code
 * and a client message id, then written with a base-128 length prefix. The frame is read back, and
 * its payload is decoded as whatever type the modules give for the code. Other tests check that
 * unknown codes map to nothing in every module. They also check that every code from 0 to 9999 is
 * mapped by at most one module, to a type whose own PayloadType equals that code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using Xunit;

namespace Client.Tests.Protobuf
{
    public class ProtoMessageFramingTests
    {
        /// <summary>
        /// The order matters only to TypeFor, which takes the first module that returns a type. The
        /// ownership test asserts that no code is mapped by two modules, so the order cannot change
        /// which type is found.
        /// </summary>
        private static readonly IProtobufTypesMapModule[] Modules =
        {
            new ProtoMessageMapModule(),
            new CommonMessagesMapModule(),
            new CommonModelMessagesMapModule(),
            new CIDMessagesMapModule(),
            new JMMessagesMapModule()
        };

        /// <summary>
        /// Each module returns null for codes it does not handle, so a code that no module handles
        /// gives null here; RoundTrip asserts against that.
        /// </summary>
        private static Type TypeFor(uint payloadType) =>
            Modules.Select(m => m.TryGetProtoTypeFor(payloadType)).FirstOrDefault(t => t != null);

        /// <summary>
        /// Wraps the message in a ProtoMessage, frames it with a base-128 length prefix, then reads
        /// the frame back and decodes the payload as the type the map modules give for its code.
        /// </summary>
        private static object RoundTrip<T>(T message, out ProtoMessage envelope) where T : IHasPayloadType
        {
            var sent = new ProtoMessage
            {
                PayloadType = message.PayloadType,
                Payload = ThreadSafeProtoSerializer.Serialize(message),
                ClientMsgId = "cmd-7"
            };
            using var wire = new MemoryStream();
            // The base-128 prefix is a varint holding the envelope's byte length, so the reader
            // knows where this message ends in the stream.
            ThreadSafeProtoSerializer.SerializeWithLengthPrefix(wire, sent, PrefixStyle.Base128);
            // Writing left the position at the end of the stream, so it is rewound for the read to
            // start at the frame.
            wire.Position = 0;

            envelope = ThreadSafeProtoSerializer.DeserializeWithLengthPrefix<ProtoMessage>(wire, PrefixStyle.Base128);
            var type = TypeFor(envelope.PayloadType);
            Assert.NotNull(type);
            // The envelope carries the payload as opaque bytes. They are decoded in a separate
            // step, with the type chosen only by the code.
            using var payload = new MemoryStream(envelope.Payload);
            return ThreadSafeProtoSerializer.Deserialize(type, payload);
        }

        [Fact]
        public void FramedMessages_ReadBackAsTheTypeMappedToTheirCode()
        {
            var error = new ProtoErrorRes { ErrorCode = "CANT_ROUTE_REQUEST", Description = "no route" };
            var blotter = new ProtoCIDManagerSendBlotterMessageReq
            {
                BrokerName = "broker", AllGroups = false, GroupId = new long[] { 3, 9 },
                AllPreferredLanguages = true, Message = new ProtoCIDBlotterMessage()
            };
            // PreferredLanguage is a collection property, so it is filled with Add rather than set
            // in the initializer.
            blotter.PreferredLanguage.Add("de");
            var funds = new ProtoJMAvailableFundsReq { TraderLogin = 1234, PlantId = "live1" };

            var readError = Assert.IsType<ProtoErrorRes>(RoundTrip(error, out var errorEnvelope));
            var readBlotter = Assert.IsType<ProtoCIDManagerSendBlotterMessageReq>(RoundTrip(blotter, out var blotterEnvelope));
            var readFunds = Assert.IsType<ProtoJMAvailableFundsReq>(RoundTrip(funds, out var fundsEnvelope));

            // 50 here and 5061 below are the codes these message types report, and the envelope
            // must carry them unchanged.
            Assert.Equal(50u, errorEnvelope.PayloadType);
            Assert.Equal("cmd-7", errorEnvelope.ClientMsgId);
            Assert.Equal("CANT_ROUTE_REQUEST", readError.ErrorCode);
            Assert.Equal("no route", readError.Description);

            Assert.Equal((uint)ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_REQ, blotterEnvelope.PayloadType);
            Assert.Equal("broker", readBlotter.BrokerName);
            Assert.Equal(new long[] { 3, 9 }, readBlotter.GroupId);
            Assert.Equal(new[] { "de" }, readBlotter.PreferredLanguage);
            // The test expects an empty nested message to come back as an object rather than null.
            Assert.NotNull(readBlotter.Message);

            Assert.Equal(5061u, fundsEnvelope.PayloadType);
            Assert.Equal(1234, readFunds.TraderLogin);
            Assert.Equal("live1", readFunds.PlantId);
            // ReturnUnrealizedFeesForSubaccount was never set, so its ShouldSerialize method still
            // reports it unset after decoding.
            Assert.False(readFunds.ShouldSerializeReturnUnrealizedFeesForSubaccount());
        }

        [Fact]
        public void UnknownCode_IsRefusedByEveryModule_WhileKnownNeighboursResolve()
        {
            // CIDMessagesMapModule's own contract: 1508 gives the notification update event, 999
            // gives null ("not handled by this module").
            Assert.Equal(typeof(ProtoCHNotificationUpdateEvent), TypeFor(1508));
            // Each of these codes must be refused by every module, not just by the first module
            // TypeFor would ask.
            foreach (var code in new uint[] { 999, 0, 1056, 4000, uint.MaxValue })
            {
                Assert.All(Modules, m => Assert.Null(m.TryGetProtoTypeFor(code)));
            }
        }

        [Fact]
        public void EveryMappedCode_BelongsToOneModule_AndIsTheCodeItsTypeSends()
        {
            var owners = new Dictionary<uint, IProtobufTypesMapModule>();
            foreach (var module in Modules)
            {
                // Codes 0 to 9999 are scanned for every module; codes above this range are not
                // checked here.
                for (uint code = 0; code < 10000; code++)
                {
                    var type = module.TryGetProtoTypeFor(code);
                    if (type == null)
                        continue;

                    // The first module seen for a code becomes its owner, and a second module
                    // mapping the same code fails the test with both modules named.
                    Assert.False(owners.ContainsKey(code), $"code {code} is mapped by {owners.GetValueOrDefault(code)} and {module}");
                    owners[code] = module;
                    // Every mapped type needs a public parameterless constructor; a fresh instance
                    // reports its payload code through PayloadType.
                    var message = (IHasPayloadType)Activator.CreateInstance(type);
                    Assert.True(code == message.PayloadType, $"{type.Name} is mapped to {code} but sends {message.PayloadType}");
                }
            }

            // Every module except CommonModelMessagesMapModule must own at least one code in the
            // scanned range; that module is exempt from this check.
            Assert.All(Modules.Where(m => !(m is CommonModelMessagesMapModule)), m => Assert.Contains(m, owners.Values));
        }
    }
}
