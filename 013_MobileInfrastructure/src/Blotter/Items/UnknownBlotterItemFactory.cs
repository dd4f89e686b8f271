/*
 * Builds an IUnknownBlotterItem from a raw protobuf blotter item, keeping its id, its UTC
 * millisecond timestamp converted to a DateTime, and its item type as both the enum name text and
 * the integer value.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Items
{
    [Export(InstanceKind.Single, typeof(IUnknownBlotterItemFactory))]
    public class UnknownBlotterItemFactory : IUnknownBlotterItemFactory
    {
        public IUnknownBlotterItem Create(ProtoBlotterItem protoBlotterItem)
        {
            return new UnknownBlotterItem(
                protoBlotterItem.ItemId,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
                protoBlotterItem.ItemType.ToString(),
                (int)protoBlotterItem.ItemType);
        }
    }
}
