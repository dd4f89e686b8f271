/*
 * Registers the persisted fields of a retracement memento under string keys. Endpoints are
 * flattened into price and date-time pairs whose setters write into the memento's existing point
 * objects. Color goes through MapAsReference. Levels goes through MapAsCollection, and its element
 * type, FibonacciLevelMemento, has its own ClassMap.
 */
using System;
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public class FibonacciRetracementMementoMap : ClassMap<FibonacciRetracementMemento>
    {
        public FibonacciRetracementMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("ShowPrices", m => m.ShowPrices, (m, value) => m.ShowPrices = value);
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            // Replaces the whole Levels array instead of merging into it.
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
