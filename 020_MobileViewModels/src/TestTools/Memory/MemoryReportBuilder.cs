/*
 * Builds a plain-text memory report from a current snapshot and an optional marked earlier one.
 * CreateReport writes three sections in order: the difference from the marked snapshot, the
 * current memory figures, and every type count of the current snapshot. The difference is a new
 * MemorySnapshot whose memory fields and per-type counts are current minus previous, with
 * unchanged types dropped. Signed number formatting is used only for that difference section.
 * FormatTypeName is public and also labels types in the memory traffic view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.TestTools.Memory
{
    public static class MemoryReportBuilder
    {
        /// <summary>
        /// previousSnapshot may be null, which prints "No marked snapshot to compare" in place of
        /// the difference section. currentSnapshot is read directly, so it must not be null.
        /// </summary>
        public static string CreateReport(MemorySnapshot currentSnapshot, MemorySnapshot previousSnapshot)
        {
            var currentTypeSummaries = currentSnapshot.TypeSummaries;

            var reportBuilder = new StringBuilder();

            PrintDifference(reportBuilder, currentSnapshot, previousSnapshot);
            reportBuilder.AppendLine();

            PrintMemoryStatus(reportBuilder, currentSnapshot);
            reportBuilder.AppendLine();

            reportBuilder.AppendLine("Full snapshot:");
            PrintSummaries(reportBuilder, currentTypeSummaries, false);

            return reportBuilder.ToString();
        }

        private static void PrintMemoryStatus(StringBuilder reportBuilder, MemorySnapshot snapshot)
        {
            reportBuilder.AppendLine("Current Memory Status:");
            reportBuilder.AppendLine($"  Managed Used Memory: {snapshot.ManagedUsedMemoryInMegabytes} MB");
            reportBuilder.AppendLine($"  Total Used Memory: {snapshot.TotalUsedMemoryInMegabytes} MB");
            reportBuilder.AppendLine($"  All Phone Memory: {snapshot.TotalPhoneMemoryInMegabytes} MB");
        }

        private static void PrintDifference(StringBuilder reportBuilder, MemorySnapshot currentSnapshot, MemorySnapshot previousSnapshot)
        {
            reportBuilder.AppendLine("Difference from marked snapshot:");
            if (previousSnapshot == null)
            {
                reportBuilder.AppendLine("No marked snapshot to compare");
                return;
            }

            var difference = GetDifference(currentSnapshot, previousSnapshot);

            // The difference counts as empty only when no type changed and both memory deltas are
            // zero. GetTypeDifference has already removed zero-count types, so an empty array
            // means no type count changed.
            if (!difference.TypeSummaries.Any()
                && (difference.TotalUsedMemoryInMegabytes == 0)
                && (difference.ManagedUsedMemoryInMegabytes == 0))
            {
                reportBuilder.AppendLine("No difference");
                return;
            }

            PrintMemoryDifference(reportBuilder, difference);
            PrintObjectDifference(reportBuilder, difference.TypeSummaries);
            CatchStackTracesForNewObjects(difference.TypeSummaries);
            PrintSummaries(reportBuilder, difference.TypeSummaries, true);
        }

        private static void PrintMemoryDifference(StringBuilder reportBuilder, MemorySnapshot difference)
        {
            reportBuilder.AppendLine("Memory difference:");
            reportBuilder.AppendLine("  Managed Used Memory: " + FormatMemoryDifference(difference.ManagedUsedMemoryInMegabytes));
            reportBuilder.AppendLine("  Total Used Memory: " + FormatMemoryDifference(difference.TotalUsedMemoryInMegabytes));
            reportBuilder.AppendLine();
        }

        /// <summary>
        /// Values are whole megabytes. The checked cast throws OverflowException when the delta
        /// lies outside the int range, for example 3,000,000,000.
        /// </summary>
        private static string FormatMemoryDifference(long memoryDifference)
        {
            if (memoryDifference == 0)
                return "no difference";

            return FormatNumber(checked((int)memoryDifference), true) + " MB";
        }
        /// <summary>
        /// Positive and negative deltas are summed separately, so growth in one type is not hidden
        /// by shrinkage in another. Example: deltas +3, -2 and +1 give "Object difference: +4
        /// objects -2 objects". The negative sum carries its own minus sign, and the line is
        /// omitted when both sums are zero.
        /// </summary>
        private static void PrintObjectDifference(StringBuilder reportBuilder, TypeSummary[] difference)
        {
            var objectsCountDifference = difference.Where(s => (s.Count > 0)).ToList().Sum(s => s.Count);
            var negativeObjetsCountDifference = difference.Where(s => (s.Count < 0)).Sum(s => s.Count);

            if ((objectsCountDifference == 0) && (negativeObjetsCountDifference == 0))
                return;

            reportBuilder.Append("Object difference:");
            if (objectsCountDifference != 0)
                reportBuilder.Append($" +{objectsCountDifference} objects");
            if (negativeObjetsCountDifference != 0)
                reportBuilder.Append($" {negativeObjetsCountDifference} objects");
            reportBuilder.AppendLine();
        }

        /// <summary>
        /// Each line is two spaces, the count, a tab and the type name. With printSign a count of 5
        /// prints as "+5" and -5 as "-5".
        /// </summary>
        private static void PrintSummaries(StringBuilder reportBuilder, IEnumerable<TypeSummary> currentTypeSummaries, bool printSign)
        {
            foreach (var typeSumamry in currentTypeSummaries)
            {
                var formattedCount = FormatNumber(typeSumamry.Count, printSign);
                var formattedTypeName = FormatTypeName(typeSumamry.Type);
                reportBuilder.AppendLine("  " + formattedCount + "\t" + formattedTypeName);
            }
        }

        private static void CatchStackTracesForNewObjects(IEnumerable<TypeSummary> currentTypeSummaries)
        {
        }

        /// <summary>
        /// Uses Type.Name, so generic names keep their arity suffix, and each generic argument is
        /// shown only by its own Name, one level deep. For example,
        /// List&lt;Dictionary&lt;string,int&gt;&gt; renders as "List`1&lt;Dictionary`2&gt;".
        /// </summary>
        public static string FormatTypeName(Type type)
        {
            var formattedString = new StringBuilder();
            formattedString.Append(type.Name);
            if (type.GenericTypeArguments.Length > 0)
            {
                formattedString.Append('<');
                var arguments = type.GenericTypeArguments.Select(t => t.Name);
                formattedString.Append(arguments.JoinToString(", "));
                formattedString.Append('>');
            }

            return formattedString.ToString();
        }

        private static string FormatNumber(int number, bool printSign)
        {
            if (!printSign)
                return number.ToString();

            return (number > 0 ? "+" : "-") + Math.Abs(number);
        }

        /// <summary>
        /// Memory fields are subtracted in checked context, so an overflow throws instead of
        /// wrapping. A positive result means the current snapshot uses more memory.
        /// </summary>
        private static MemorySnapshot GetDifference(MemorySnapshot currentSnapshot, MemorySnapshot previousSnapshot)
        {
            var typeSummaries = GetTypeDifference(currentSnapshot.TypeSummaries, previousSnapshot.TypeSummaries);
            var managedMemory = checked(currentSnapshot.ManagedUsedMemoryInMegabytes - previousSnapshot.ManagedUsedMemoryInMegabytes);
            var totalMemory = checked(currentSnapshot.TotalUsedMemoryInMegabytes - previousSnapshot.TotalUsedMemoryInMegabytes);

            return new MemorySnapshot(typeSummaries, managedMemory, totalMemory, 0);
        }

        /// <summary>
        /// Distinct visits each type from either array once, which covers types that appeared as
        /// well as types that disappeared.
        /// </summary>
        private static TypeSummary[] GetTypeDifference(TypeSummary[] currentTypeSummaries, TypeSummary[] previousTypeSummaries)
        {
            var allTypes = currentTypeSummaries.Concat(previousTypeSummaries).Select(ts => ts.Type).Distinct();
            var result = new List<TypeSummary>(currentTypeSummaries.Length);
            foreach (var type in allTypes)
            {
                var difference = GetDifference(type, currentTypeSummaries, previousTypeSummaries);
                if (difference.Count != 0)
                    result.Add(difference);
            }
            return result.ToArray();
        }

        /// <summary>
        /// SingleOrDefault throws if a type occurs twice in one array, so each snapshot must list a
        /// type at most once. The type is always in at least one array because it came from their
        /// union. Example: current 7 and previous 4 give 3; only previous 4 gives -4; only current
        /// 2 gives 2 and keeps that summary's stack traces.
        /// </summary>
        private static TypeSummary GetDifference(
      Type type,
      TypeSummary[] currentTypeSummaries,
      TypeSummary[] previousTypeSummaries)
        {
            var currentOncecSummary = currentTypeSummaries.SingleOrDefault(s => s.Type == type);
            var previousOncceSummary = previousTypeSummaries.SingleOrDefault(s => s.Type == type);

            if (previousOncceSummary == null)
            {
                return new TypeSummary(
                    type,
                    currentOncecSummary.Count,
                    currentOncecSummary.StackTraces);
            }
            if (currentOncecSummary == null)
            {
                return new TypeSummary(
                    type,
                    checked(0 - previousOncceSummary.Count));
            }
            return new TypeSummary(
              type,
              checked(currentOncecSummary.Count - previousOncceSummary.Count));
        }
    }
}
