/*
 * Stores the user's chart drawings as one root memento that holds a polymorphic list. Each entry
 * derives from DrawingMemento, which gives it shared line styling, a colour and a fresh identity.
 * When the list is read back, the stored "Type" field selects which concrete memento class to
 * build, using the string registered for that class. Per-type class maps list the properties that
 * are persisted.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.Rectangle;

namespace Mobile.Domain.Persistence.Drawings
{
	/// <summary>
	/// Starts with an empty list, so a new instance always has a non-null Drawings collection.
	/// </summary>
	public class AllDrawingsMemento : IRootMemento
	{
		public AllDrawingsMemento()
		{
		}

		public List<DrawingMemento> Drawings { get; set; } = new List<DrawingMemento>();
	}

	public class AllDrawingsMementoMap : ClassMap<AllDrawingsMemento>
	{
		public AllDrawingsMementoMap()
		{
			// The mapper keys each list entry on its "Type" field, and the registered strings link
			// stored values to concrete classes. A stored value with no registration here has no
			// class to map to, so changing any of these strings breaks reading of data saved under
			// the old string.
			MapAsCollection(nameof(AllDrawingsMemento.Drawings),
				m => m.Drawings,
				(vm, value) => vm.Drawings = value
			)
			.DiscriminateOnField("Type")
			.DiscriminatorValueFor<HorizontalLineMemento>("HorizontalLineSettings")
			.DiscriminatorValueFor<VerticalLineMemento>("VerticalLineSettings")
			.DiscriminatorValueFor<TrendLineMemento>("TrendLineLineSettings")
			.DiscriminatorValueFor<RayMemento>("RaySettings")
			.DiscriminatorValueFor<EquidistantPriceChannelMemento>("EquidistantPriceChannelSettings")
			.DiscriminatorValueFor<FibonacciRetracementMemento>("FibonacciRetracementMementoSettings")
			.DiscriminatorValueFor<RectangleMemento>("RectangleMementoSettings");
		}
	}

	public abstract class DrawingMemento
	{
		/// <summary>
		/// This floor is only the starting width given by the constructor; setters can still assign
		/// any int.
		/// </summary>
		private const int MinLineWidth = 1;

		protected DrawingMemento()
		{
			LineWidth = MinLineWidth;
			Color = new ColorMemento();
			// The "N" format gives 32 hex digits without hyphens, so every new drawing gets a
			// distinct id unless a loaded value overwrites it.
			InstanceId = Guid.NewGuid().ToString("N");
		}

		public string InstanceId { get; set; }
		public string SymbolName { get; set; }
		public int LineDash { get; set; }
		public int LineWidth { get; set; }
		public ColorMemento Color { get; set; }
		public abstract DrawingType Type { get; }
	}

	public class HorizontalLineMemento : DrawingMemento
	{
		public override DrawingType Type { get; }
		public double? Price { get; set; }				
	}

	public class HorizontalLineMementoMap : ClassMap<HorizontalLineMemento>
	{
		public HorizontalLineMementoMap()
		{
			Map(nameof(HorizontalLineMemento.InstanceId),
				m => m.InstanceId,
				(m, value) => m.InstanceId = value);
			Map(nameof(HorizontalLineMemento.SymbolName),
				m => m.SymbolName,
				(m, value) => m.SymbolName = value);
			Map(nameof(HorizontalLineMemento.Price),
				m => m.Price,
				(m, value) => m.Price = value);
			Map(nameof(HorizontalLineMemento.LineDash),
				m => m.LineDash,
				(m, value) => m.LineDash = value);
			Map(nameof(HorizontalLineMemento.LineWidth),
				m => m.LineWidth,
				(m, value) => m.LineWidth = value);
			// Color is mapped as a nested reference object rather than a single value, unlike the
			// scalar fields above.
			MapAsReference(nameof(HorizontalLineMemento.Color),
				m => m.Color,
				(m, value) => m.Color = value);
		}
	}
	
	/// <summary>
	/// Both parts are nullable, so a point can lack a price, a time, or both.
	/// </summary>
	public class PointMemento
	{
		public double? Price { get; set; }
		public DateTime? DateTime { get; set; }
	}

	public class VerticalLineMemento : DrawingMemento
	{
		public DateTime? DateTime { get; set; }
		public override DrawingType Type { get; } = DrawingType.VerticalLine;
	}
}
