/*
 * Builds the reduced set of chart levels for a target. It keeps only the resistance and support
 * prices that equal the target price or the pivot. Resistances come first, then supports, each
 * produced lazily and then collected into one array. A level's type depends on the target's
 * direction, and nothing is produced when the direction or the target price is missing.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Targets;
using Common.ViewModels.Charts.Targets;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Targets
{
    [Export(InstanceKind.Single, typeof(ILevelViewModelTargetAndPivotCollectionFactory))]
    public class LevelViewModelTargetAndPivotCollectionFactory : ILevelViewModelTargetAndPivotCollectionFactory
    {
        public ILevelViewModel[] CreateOnlyTargetAndPivot(ITarget target)
        {
            // Concat keeps resistances ahead of supports, and ToArray runs both iterators once, so
            // callers get a fixed snapshot.
            return GetResistanceLevels(target).Concat(GetSupportLevels(target)).ToArray();
        }

        private static IEnumerable<ILevelViewModel> GetResistanceLevels(ITarget target)
        {
            for (var i = 0; i < target.ResistanceLevels.Length; i++)
            {
                // This is checked inside the loop, so a missing direction or target price skips
                // every entry and the sequence comes out empty.
                if (!target.IsRising.HasValue || !target.TargetPrice.HasValue)
                    continue;

                var resistance = target.ResistanceLevels[i];
                // Numbering follows the index in the full array, not the count kept: if only the
                // third resistance equals the target, its title is "Resistance 3".
                var title = "Resistance " + (i + 1);
                if (!IsNeedOnlyTargetAndPivot(target, resistance))
                {
                    // For a rising target a resistance is a take-profit level and for a falling
                    // one a stop-loss; supports below take the opposite type.
                    var levelType = target.IsRising.Value ? LevelType.TakeProfit : LevelType.StopLoss;
                    var resistanceLevel = CreateLevelViewModel(resistance, target.TargetPrice.Value, target.Pivot, levelType, title);

                    yield return resistanceLevel;
                }
            }
        }

        private static IEnumerable<ILevelViewModel> GetSupportLevels(ITarget target)
        {
            for (var i = 0; i < target.SupportLevels.Length; i++)
            {
                if (!target.IsRising.HasValue || !target.TargetPrice.HasValue)
                    continue;

                var support = target.SupportLevels[i];
                if (!IsNeedOnlyTargetAndPivot(target, support))
                {
                    var title = "Support " + (i + 1);
                    var levelType = target.IsRising.Value ? LevelType.StopLoss : LevelType.TakeProfit;
                    var supportLevel = CreateLevelViewModel(support, target.TargetPrice.Value, target.Pivot, levelType, title);

                    yield return supportLevel;
                }
            }
        }

        /// <summary>
        /// Returns true when the price matches neither the target price nor the pivot; callers
        /// negate it, so only matching levels are kept.
        /// </summary>
        private static bool IsNeedOnlyTargetAndPivot(ITarget target, decimal price)
        {
            return price != target.TargetPrice && price != target.Pivot;
        }

        private static LevelViewModel CreateLevelViewModel(decimal levelPrice, decimal targetPrice, decimal pivotPrice,
            LevelType levelType, string title)
        {
            // The price is handed on as a double, while the two flags compare the level with the
            // pivot and with the target exactly, as decimals.
            return new LevelViewModel(levelType, (double) levelPrice, pivotPrice == levelPrice, levelPrice == targetPrice, title);
        }
    }
}
