/*
 * Pairs a stored indicator name with the line styles kept for it; both are set once and read only.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
	internal class IndicatorStoredMetadata
	{
		public IndicatorStoredMetadata(string name, IEnumerable<LineStyleStoredMetadata> lineStyles)
		{
			Name = name;
			LineStyles = lineStyles;
		}

		public string Name { get; }
		public IEnumerable<LineStyleStoredMetadata> LineStyles { get; }
	}
}
