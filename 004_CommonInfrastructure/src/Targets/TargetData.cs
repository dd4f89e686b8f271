using System;
using Common.Domain.Targets;

namespace Common.Infrastructure.Targets
{
	/// <summary>
	/// Target data as received from the loader, before it is applied to a Target.
	/// </summary>
	public class TargetData : ITargetData
	{
		public string SymbolAlias { get; set; }

		public DateTime UtcPublishTime { get; set; }

		public decimal[] ResistanceLevels { get; set; }

		public decimal[] SupportLevels { get; set; }

		public decimal Pivot { get; set; }

		public TargetStory Story { get; set; }

		public string ImageUrl { get; set; }
	}
}
