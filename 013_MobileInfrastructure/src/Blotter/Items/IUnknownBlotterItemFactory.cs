/*
 * Factory contract that builds an IUnknownBlotterItem from a protobuf blotter item.
 */
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Items
{
  public interface IUnknownBlotterItemFactory
  {
    IUnknownBlotterItem Create(ProtoBlotterItem protoBlotterItem);
  }
}
