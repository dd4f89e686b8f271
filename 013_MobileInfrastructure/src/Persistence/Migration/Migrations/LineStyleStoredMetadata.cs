/*
 * Holds one stored line style as a name, a color and a plot type code; all three are fixed at
 * construction.
 */
using Core.Framework.Extension.System;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
	internal class LineStyleStoredMetadata
	{
		public LineStyleStoredMetadata(string name, Color color, int plotType)
		{
			Name = name;
			Color = color;
			PlotType = plotType;
		}

		public string Name { get; }
		public Color Color { get; }
		public int PlotType { get; }
	}
}
