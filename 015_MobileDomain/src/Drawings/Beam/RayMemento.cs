/*
 * Holds a ray's persisted state and the map that names the stored column for each field. Both
 * start and end point are stored as a price and a date-time pair, and Color is mapped as a
 * reference to a ColorMemento. A new ray starts with ExtendToInfinity and ShowAngle on.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.Beam;

public class RayMemento : BeamMemento
{
	public override DrawingType Type { get; } = DrawingType.Ray;

	/// <summary>
	/// Values mapped in after construction replace these defaults. TrendLineMemento sets neither
	/// option.
	/// </summary>
	public RayMemento()
	{
		ExtendToInfinity = true;
		ShowAngle = true;
	}
}

/// <summary>
/// The column names are the persisted keys, so renaming one loses saved values.
/// </summary>
public class RayMementoMap : ClassMap<RayMemento>
{
	public RayMementoMap()
	{
		Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
		Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
		// Price and DateTime are set on the memento's existing StartPoint and EndPoint, so no new
		// points are created.
		Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
		Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
		Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
		Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
		Map("ExtendToInfinity", m => m.ExtendToInfinity, (m, value) => m.ExtendToInfinity = value);
		Map("ShowAngle", m => m.ShowAngle, (m, value) => m.ShowAngle = value);
		Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
		Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
		MapAsReference<ColorMemento>("Color", m => m.Color, (m, value) => m.Color = value);
	}
}
