using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Prints measure trees one measure a line, indented by depth, with the seconds taken and the
	/// share of the total time. Lines below the configured shares are left out; a hotspot line
	/// starts with "!".
	/// </summary>
	[Export(InstanceKind.Single, typeof(IPerformanceMeasuresFormattingService))]
	public class PerformanceMeasuresFormattingService : IPerformanceMeasuresFormattingService
	{
		private const string Indent = "  ";

		public string BuildFullReportThreadSafe(PerformanceReportConfiguration configuration, double totalTimeInSeconds, IReadOnlyList<IPerformanceMeasure> measures)
		{
			var report = new StringBuilder();
			report.AppendLine(string.Format(CultureInfo.InvariantCulture, "Total: {0:0.000} s", totalTimeInSeconds));

			foreach (var measure in measures)
			{
				if (GetShare(measure.TotalElapsedSeconds, totalTimeInSeconds) < configuration.MinRootMeasureShare)
				{
					continue;
				}

				AppendMeasure(report, configuration, totalTimeInSeconds, measure, 0);
			}

			return report.ToString();
		}

		/// <summary>
		/// The names from the root down to the measure, joined by " > ".
		/// </summary>
		public string FormatBacktrace(IPerformanceMeasure performanceMeasure)
		{
			var names = new List<string>();
			for (var measure = performanceMeasure; measure != null; measure = measure.Parent)
			{
				names.Add(measure.Name);
			}

			names.Reverse();
			return string.Join(" > ", names);
		}

		private static void AppendMeasure(StringBuilder report, PerformanceReportConfiguration configuration, double totalTimeInSeconds, IPerformanceMeasure measure, int depth)
		{
			var elapsedSeconds = measure.TotalElapsedSeconds;
			var share = GetShare(elapsedSeconds, totalTimeInSeconds);
			measure.TotalTimePercentage = share * 100;
			AppendLine(report, configuration, depth, measure.Name, elapsedSeconds, share);

			// A copy, so measures added on other threads meanwhile do not break the enumeration.
			var innerMeasures = measure.InnerMeasures.ToArray();

			foreach (var innerMeasure in innerMeasures)
			{
				if (GetShare(innerMeasure.TotalElapsedSeconds, totalTimeInSeconds) < configuration.MinInnerMeasureShare)
				{
					continue;
				}

				AppendMeasure(report, configuration, totalTimeInSeconds, innerMeasure, depth + 1);
			}

			if (innerMeasures.Length == 0)
			{
				return;
			}

			var ownSeconds = elapsedSeconds - innerMeasures.Sum(innerMeasure => innerMeasure.TotalElapsedSeconds);
			var ownShare = GetShare(ownSeconds, totalTimeInSeconds);
			if (ownShare >= configuration.MinOwnTimeShare)
			{
				AppendLine(report, configuration, depth + 1, "(own)", ownSeconds, ownShare);
			}
		}

		private static void AppendLine(StringBuilder report, PerformanceReportConfiguration configuration, int depth, string name, double seconds, double share)
		{
			var hotspotMark = share >= configuration.HotspotShare && configuration.HotspotShare > 0 ? "! " : string.Empty;
			report.Append(string.Concat(Enumerable.Repeat(Indent, depth)));
			report.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} {2:0.000} s {3:0.0}%", hotspotMark, name, seconds, share * 100));
		}

		private static double GetShare(double seconds, double totalSeconds)
		{
			return totalSeconds > 0 ? seconds / totalSeconds : 0;
		}
	}
}
