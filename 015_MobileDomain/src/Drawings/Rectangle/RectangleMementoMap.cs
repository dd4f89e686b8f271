/*
 * Maps rectangle memento fields to named persisted values for the mapper. Each corner point is
 * flattened into separate price and time entries, and the setters write into the existing nested
 * point objects. Those objects therefore have to exist first, which RectangleMemento's
 * initializers ensure. Type is not mapped because it is a constant.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.Rectangle
{
    public class RectangleMementoMap : ClassMap<RectangleMemento>
    {
        public RectangleMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);

            // The setter writes into the existing TopLeftPointMemento, so loading fills that
            // instance rather than replacing it.
            Map("TopLeftPointMementoPrice", m => m.TopLeftPointMemento.Price, (m, value) => m.TopLeftPointMemento.Price = value);
            Map("TopLeftPointMementoDateTime", m => m.TopLeftPointMemento.DateTime, (m, value) => m.TopLeftPointMemento.DateTime = value);

            Map("BottomRightPointMementoPrice", m => m.BottomRightPointMemento.Price, (m, value) => m.BottomRightPointMemento.Price = value);
            Map("BottomRightPointMementoDateTime", m => m.BottomRightPointMemento.DateTime, (m, value) => m.BottomRightPointMemento.DateTime = value);

            Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            Map("FillAreaWithColor", m => m.FillAreaWithColor, (m, value) => m.FillAreaWithColor = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            // Color is mapped as a reference to a ColorMemento, unlike the scalar entries above.
            MapAsReference<ColorMemento>("Color", m => m.Color, (m, value) => m.Color = value);
        }
    }
}
