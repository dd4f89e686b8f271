/*
 * Maps each protobuf blotter item type to its payload type and its payload translator. It also
 * converts sequences of item types between the protobuf and domain enumerations in both
 * directions, returning read-only lists.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public interface IBlotterTranslatorsMap
    {
        Type GetProtoPayloadType(ProtoBlotterItemType protoBlotterItemType);
        IBlotterPayloadTranslator GetTranslator(ProtoBlotterItemType itemType);
        IReadOnlyList<BlotterItemType> ToDomainTypes(IEnumerable<ProtoBlotterItemType> protoBlotterItemTypes);
        IReadOnlyList<ProtoBlotterItemType> ToProtoTypes(IEnumerable<BlotterItemType> domainBlotterItemTypes);
    }
}
