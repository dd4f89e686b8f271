/*
 * Checks the protobuf type map for blotter messages. Every payload code in the blotter enum must
 * resolve to a type whose own PayloadType reports that same code, and no other map module may
 * claim the code. The second test wraps an item list response in a ProtoMessage envelope and
 * resolves its type through the map from the envelope's code. It then deserializes the response
 * and reads the item's payload bytes as a separately serialized inner message.
 */
using System;
using System.IO;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Protobuf.Blotter;
using ProtoBuf;
using Xunit;

namespace Client.Tests.MobileCrossDomain
{
    public class BlotterMessagesMapTests
    {
        /// <summary>
        /// These modules must all return null for every blotter code, so each code resolves in
        /// exactly one module.
        /// </summary>
        private static readonly IProtobufTypesMapModule[] OtherModules =
        {
            new ProtoMessageMapModule(),
            new CommonMessagesMapModule(),
            new CIDMessagesMapModule(),
            new JMMessagesMapModule()
        };

        [Fact]
        public void EveryBlotterCode_MapsToTheTypeThatSendsIt_AndNoOtherModuleClaimsIt()
        {
            var module = new BlotterMessagesMapModule();
            var codes = Enum.GetValues(typeof(ProtoBlotterPayloadType)).Cast<ProtoBlotterPayloadType>().ToArray();

            // Pinning the count makes any added or removed enum member fail here until the map and
            // this number are changed together.
            Assert.Equal(14, codes.Length);
            foreach (var code in codes)
            {
                var type = module.TryGetProtoTypeFor((uint) code);
                Assert.NotNull(type);
                // Each mapped type needs a public parameterless constructor for Activator, and its
                // PayloadType is compared with the code that found it, so a type registered under
                // the wrong code fails.
                var message = (IHasPayloadType) Activator.CreateInstance(type);
                Assert.Equal((uint) code, message.PayloadType);
                Assert.All(OtherModules, other => Assert.Null(other.TryGetProtoTypeFor((uint) code)));
            }

            // Every enum code resolves, so 0 is not one of them and must find nothing; the
            // separate model module must not resolve blotter codes either.
            Assert.Null(module.TryGetProtoTypeFor(0));
            Assert.Null(new BlotterModelMessagesMapModule().TryGetProtoTypeFor((uint) codes[0]));
        }

        [Fact]
        public void ItemList_ReadsBackThroughTheMap_WithItsTypedPayload()
        {
            // The payload is serialized on its own and stored as bytes in ItemPayload, so the list
            // response carries it opaquely and ItemType is the only hint of what it holds.
            var payload = new ProtoFollowerAddedFundsItem { StrategyProviderName = "Alpha", AllTimeTWRoi = 1250 };
            payload.Roi.Add(new ProtoTWRoi { Timestamp = 1_600_000_000_000, Value = 75 });
            var item = new ProtoBlotterItem
            {
                ItemId = 42,
                UtcItemTimestamp = 1_600_000_000_000,
                UtcLastUpdateTimestamp = 1_600_000_100_000,
                ItemType = ProtoBlotterItemType.CopyFollowerAddedFunds,
                ItemPayload = ThreadSafeProtoSerializer.Serialize(payload)
            };
            var response = new ProtoBlotterItemListRes();
            response.Items.Add(item);

            // The cast reads the code the response type declares, and the map lookup below must
            // turn that code back into ProtoBlotterItemListRes.
            var envelope = new ProtoMessage { PayloadType = ((IHasPayloadType) response).PayloadType, Payload = ThreadSafeProtoSerializer.Serialize(response) };
            var type = new BlotterMessagesMapModule().TryGetProtoTypeFor(envelope.PayloadType);
            using var stream = new MemoryStream(envelope.Payload);
            var read = Assert.IsType<ProtoBlotterItemListRes>(ThreadSafeProtoSerializer.Deserialize(type, stream));

            var readItem = Assert.Single(read.Items);
            Assert.Equal(42, readItem.ItemId);
            Assert.Equal(ProtoBlotterItemType.CopyFollowerAddedFunds, readItem.ItemType);
            using var payloadStream = new MemoryStream(readItem.ItemPayload);
            // The inner payload is read directly as ProtoFollowerAddedFundsItem, without going
            // through the map, to check that its fields and its repeated Roi entry survive both
            // serializations.
            var readPayload = Serializer.Deserialize<ProtoFollowerAddedFundsItem>(payloadStream);
            Assert.Equal("Alpha", readPayload.StrategyProviderName);
            var roi = Assert.Single(readPayload.Roi);
            Assert.Equal(75, roi.Value);
            Assert.Equal(1_600_000_000_000, roi.Timestamp);
        }
    }
}
