/*
 * Translator for one protobuf blotter item type. It reports its payload type and proto and domain
 * item types, and asynchronously turns a proto item plus its deserialized payload into a domain
 * item.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
  public interface IBlotterPayloadTranslator
  {
    Type ProtoPayloadType { get; }

    ProtoBlotterItemType ProtoItemType { get; }
    
    BlotterItemType[] DomainItemTypes { get; }

    Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, object deserializedPayload, IPublicCancellationToken cancellationToken);
  }
}
