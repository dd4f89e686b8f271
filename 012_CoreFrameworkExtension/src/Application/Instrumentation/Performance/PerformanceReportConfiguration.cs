namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Thresholds of a measures report, each a share of the total measured time (0.05 is 5%).
	/// A measure below its threshold is left out of the report; Default leaves nothing out.
	/// </summary>
	public class PerformanceReportConfiguration
	{
		public static readonly PerformanceReportConfiguration Default = new PerformanceReportConfiguration(0, 0, 0, 0);

		public PerformanceReportConfiguration(double minRootMeasureShare, double minInnerMeasureShare, double minOwnTimeShare, double hotspotShare)
		{
			MinRootMeasureShare = minRootMeasureShare;
			MinInnerMeasureShare = minInnerMeasureShare;
			MinOwnTimeShare = minOwnTimeShare;
			HotspotShare = hotspotShare;
		}

		/// <summary>
		/// A root measure shorter than this share is not printed.
		/// </summary>
		public double MinRootMeasureShare { get; }

		/// <summary>
		/// An inner measure shorter than this share is not printed.
		/// </summary>
		public double MinInnerMeasureShare { get; }

		/// <summary>
		/// The time of a measure not covered by its inner measures is printed only above this share.
		/// </summary>
		public double MinOwnTimeShare { get; }

		/// <summary>
		/// A measure at or above this share is marked as a hotspot.
		/// </summary>
		public double HotspotShare { get; }
	}
}
