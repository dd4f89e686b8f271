/*
 * Registers how a vertical line drawing's memento is mapped for persistence. Each property is
 * registered under its own name with a getter and a setter.
 */
using System;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Persistence.Drawings
{
    public class VerticalLineMementoMap : ClassMap<VerticalLineMemento>
    {
        public VerticalLineMementoMap()
        {
            // The names come from nameof, so renaming a memento property also changes the name it
            // is mapped under.
            Map(nameof(VerticalLineMemento.InstanceId),
                m => m.InstanceId,
                (m, value) => m.InstanceId = value);

            Map(nameof(VerticalLineMemento.SymbolName),
                m => m.SymbolName,
                (m, value) => m.SymbolName = value);

            Map(nameof(VerticalLineMemento.DateTime),
                m => m.DateTime,
                (m, value) => m.DateTime = value);

            Map(nameof(VerticalLineMemento.LineDash),
                m => m.LineDash,
                (m, value) => m.LineDash = value);

            Map(nameof(VerticalLineMemento.LineWidth),
                m => m.LineWidth,
                (m, value) => m.LineWidth = value);

            // Color is the only property that goes through MapAsReference instead of Map.
            MapAsReference(nameof(VerticalLineMemento.Color),
                m => m.Color,
                (m, value) => m.Color = value);
        }
    }
}
