/*
 * Builds level view models for a target, resistance levels first and then support levels, each
 * titled by its 1-based position. On a rising target resistances are take-profit and supports are
 * stop-loss; when falling it is the reverse. A level is flagged as pivot or target when its price
 * exactly equals the target's pivot or target price. Decimal prices become doubles for the view
 * model.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Targets;
using Core.Container.Attributes;

namespace Common.ViewModels.Charts.Targets
{
    /// <summary>
    /// Level view model factory.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ILevelViewModelCollectionFactory))]
    public class LevelViewModelCollectionFactory : ILevelViewModelCollectionFactory
    {
        /// <summary>
        /// Creates the specified target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>Collection of level view model.</returns>
        public ILevelViewModel[] Create(ITarget target)
        {
            // Concat keeps resistances ahead of supports, and ToArray runs both lazy iterators
            // once, so each call creates new view model instances.
            return GetResistanceLevels(target).Concat(GetSupportLevels(target)).ToArray();
        }

        private static IEnumerable<ILevelViewModel> GetResistanceLevels(ITarget target)
        {
            for (int i = 0; i < target.ResistanceLevels.Length; i++)
            {
                // This check does not depend on i, so a target lacking a rising flag or a target
                // price yields no levels at all, though the loop still runs over every entry.
                if (target.IsRising == null || target.TargetPrice == null)
                {
                    continue;
                }
                var resistanceValue = target.ResistanceLevels[i];
                // For example, the third resistance is titled "Resistance 3".
                var title = "Resistance " + (i + 1);
                var type = target.IsRising.Value ? LevelType.TakeProfit : LevelType.StopLoss;
                var levelViewModel = CreateLevelViewModel(resistanceValue, target.TargetPrice.Value, target.Pivot, type, title);
                yield return levelViewModel;
            }
        }

        private static IEnumerable<ILevelViewModel> GetSupportLevels(ITarget target)
        {
            for (int i = 0; i < target.SupportLevels.Length; i++)
            {
                if (target.IsRising == null || target.TargetPrice == null)
                {
                    continue;
                }
                var supportValue = target.SupportLevels[i];
                var title = "Support " + (i + 1);
                var type = target.IsRising.Value ? LevelType.StopLoss : LevelType.TakeProfit;
                var levelViewModel = CreateLevelViewModel(supportValue, target.TargetPrice.Value, target.Pivot, type, title);
                yield return levelViewModel;
            }
        }

        private static LevelViewModel CreateLevelViewModel(decimal levelPrice, decimal targetPrice, decimal pivotPrice, LevelType levelType, string title)
        {
            // Matching uses exact decimal equality. In LevelViewModel.LevelColor, a pivot flag
            // takes precedence over the take-profit or stop-loss color.
            var isPivot = pivotPrice == levelPrice;
            var isTarget = levelPrice == targetPrice;
            return new LevelViewModel(levelType, (double)levelPrice, isPivot, isTarget, title);
        }
    }
}
