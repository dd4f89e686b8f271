/*
 * Registers how each channel memento field is read and written under a string key. The two
 * endpoints are flattened into four keys: price and date-time for each end. Their setters write
 * into the existing StartPoint and EndPoint objects, so they rely on those being non-null. Color
 * is registered through MapAsReference instead of Map.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
    public class EquidistantPriceChannelMementoMap : ClassMap<EquidistantPriceChannelMemento>
    {
        public EquidistantPriceChannelMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            // For example, a stored PriceStart value is assigned to m.StartPoint.Price on the
            // memento's existing point instance.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            Map("Distance", m => m.Distance, (m, value) => m.Distance = value);
            Map("ExtendToInfinity", m => m.ExtendToInfinity, (m, value) => m.ExtendToInfinity = value);
            Map("ShowAngle", m => m.ShowAngle, (m, value) => m.ShowAngle = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
        }
    }
}
